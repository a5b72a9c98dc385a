/*
 * Lets the user pick a code language and a template, then generates source text from the current
 * diagram or selection and shows it in the embedded editor. The constructor loads the available
 * templates, fills the language box with the saved default preselected, and binds that language's
 * templates. The templateSettings list is the shared state: the Options dialog and the template
 * box's Load event replace it, and each generation hands it to the TemplateProcessor. After a
 * generation the chosen language and template are saved as the new defaults.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.CustomLists;
using ElleRen.Core.Generation.SourceCode;
using ElleRen.Core.Generation.Templates;
using ElleRen.Core.Generation.TemplateEvaluating;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Generating.SourceCode;
using ElleRen.Properties;
using ElleRen.SyntaxHighlighting;
using ElleRen.Sidebars.Base;
using GarreTix.Controls.Base;

namespace ElleRen.Sidebars.Generation;
public partial class GenerationSidebar : BaseSidebar, ILocalizable
{
    /// <summary>
    /// Per-template option values; replaced whole rather than edited in place, and passed to the
    /// processor on every generation.
    /// </summary>
    List<TemplateSetting> templateSettings = new();

    public GenerationSidebar()
    {
        InitializeComponent();

        // Must follow InitializeComponent, because it fills the combo boxes created there.
        Initialize();
        SetRenderers();
        ApplyLocalization();

        // Disables the whole sidebar, children included, when source code generation is not an
        // available feature.
        this.Enabled = ApplicationInfo.IsAvailableFeature(ApplicationFeature.SourceCodeGeneration);

        InitializeIcons();

        new ThemeApplicator(this).Apply();
    }

    void InitializeIcons()
    {
        bool useOutlineRibbonIcons = Settings.Default.UseOutlineRibbonIcons;
        // Uses the outline icon from the workspace command icons only when that setting is on and
        // the icon exists; otherwise it falls back to the embedded SVG resource.
        this.generateButton.Image = (useOutlineRibbonIcons ? Actions.WorkspaceCommandIcons.Get("GenerateSourceCode")?.GetSmallIcon(this) : null) 
            ?? ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Generation1).GetSmallIcon(this);
    }

    protected override void OnBackColorChanged(EventArgs e)
    {
        base.OnBackColorChanged(e);
        // The icon is rendered for this control, so it is rebuilt when the background changes.
        InitializeIcons();
    }

    void SetRenderers()
    {
    }

    void Initialize()
    {
        // In the designer no templates or settings are loaded, so the boxes stay empty.
        if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            return;

        SourceCodeTemplates.Load();

        string defaultLanguage = Settings.Default.DefaultSourceCodeLanguage;
        this.languageComboBox.Clear();
        foreach (CodeLanguage language in SourceCodeTemplates.Languages) {
            this.languageComboBox.AddItem(language);
            // The match is the item just added, hence ItemsCount - 1; if several ids match, the
            // last one wins.
            if (language.Id == defaultLanguage) 
                this.languageComboBox.SelectedIndex = this.languageComboBox.ItemsCount - 1;
        }
        // With no saved default, or a default that no longer exists, the first language is chosen.
        if (this.languageComboBox.SelectedIndex == -1 && this.languageComboBox.ItemsCount > 0)
            this.languageComboBox.SelectedIndex = 0;

        BindCodeLanguageTemplates(Settings.Default.DefaultSourceCodeTemplate);

        this.generatedCodeEditor.Font = Settings.Default.SourceCodeFont;
    }

    void BindCodeLanguageTemplates(string defaultTemplate)
    {
        if (this.languageComboBox.SelectedValue is CodeLanguage language) {
            // A language without a template entry leaves the template box untouched.
            if (SourceCodeTemplates.Templates.ContainsKey(language.Id)) {
                List<SourceCodeTemplate> templates = SourceCodeTemplates.Templates[language.Id];

                this.templateComboBox.Clear();

                foreach (SourceCodeTemplate template in templates) {
                    this.templateComboBox.AddItem(template);
                    if (defaultTemplate == template.ID)
                        this.templateComboBox.SelectedIndex = this.templateComboBox.ItemsCount - 1;
                }

                // Runs when no template id matched, including a null default; for example, after a
                // language change the first template is selected.
                if (this.templateComboBox.SelectedIndex < 0) {
                    this.templateComboBox.SelectedIndex = 0;
                }
            }
        }
    }

    Template LoadSelectedTemplate()
    {
        // Callers must make sure a template is selected, since template.Path is read without a
        // null check; GenerateButton_Click checks this first.
        SourceCodeTemplate template = GetSelectedTemplateItem();

        Template result = Template.Load(template.Path);

        return result;
    }

    SourceCodeTemplate GetSelectedTemplateItem()
    {
        return this.templateComboBox.SelectedValue as SourceCodeTemplate;
    }

    string GetSelectedTemplateId()
    {
        SourceCodeTemplate selectedTemplateItem= GetSelectedTemplateItem();

        return selectedTemplateItem?.ID;
    }

    string GetSelectedLanguageId()
    {
        return (this.languageComboBox.SelectedValue as CodeLanguage)?.Id;
    }

    public SpecializedLocalizer ApplyLocalization()
    {
        SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "GenerationTabPanel");

        localizer.Localize("Generate", this.generateButton);
        localizer.Localize("Options", this.optionsButton);
        localizer.Localize("GenerateFrom", this.generateFromLabel);
        localizer.Localize("WholeDiagram", this.wholeDiagramRadioButton);
        localizer.Localize("SelectedElements", this.onlySelectedRadioButton);

        localizer.Localize("GenerateFrom", this.generateFromLabel);
        localizer.Localize("Language", this.languageLabel);
        localizer.Localize("Template", this.templateLabel);

        return localizer;
    }

    public string LocalizedFormName => "MainForm";

    private void OptionsButton_Click(object sender, EventArgs e)
    {
        SourceCodeTemplate template = GetSelectedTemplateItem();

        using (TemplateSettingsForm form = new TemplateSettingsForm(template)) {
            form.Owner = this.ParentForm;

            // The dialog starts with the current values, which are kept only if it closes with OK.
            form.TemplateSettings.AddRange(this.templateSettings);

            if (form.ShowDialog() == DialogResult.OK) {
                this.templateSettings = form.TemplateSettings;
                // Also stores the values in the manager, keyed by the selected language id and
                // template id, so TemplateComboBox_Load can restore them.
                SourceCodeGenerationSettingsManager.Instance.AddTemplateSettings(new SourceCodeTemplateIdentifier(GetSelectedLanguageId(), GetSelectedTemplateId()), form.TemplateSettings);
            }
        }
    }

    private void GenerateButton_Click(object sender, EventArgs e)
    {
        // Activates the diagram editor before the context diagram and selection are read.
        MainForm.ActivateDiagramEditor();

        List<IConcreteDiagramElement> diagramElements = null;
        List<IModelElement> modelElements = null;

        // If "Whole Diagram" is checked but no diagram is open, it falls through to the selection.
        if (wholeDiagramRadioButton.Checked && MainForm.ApplicationProcessor.ContextDiagram != null)
            diagramElements = MainForm.ApplicationProcessor.ContextDiagram.AllElements.ToList();
        else if (MainForm.ApplicationProcessor.ContextSelection != null) {
            diagramElements = MainForm.ApplicationProcessor.ContextSelection.Elements.ToList();
            modelElements = MainForm.ApplicationProcessor.ContextSelection.ModelElements.ToList();
        }

        // Without templates (none installed) nothing is generated.
        if (diagramElements != null && GetSelectedTemplateItem() != null) {
            // Elements without a model element are dropped before processing.
            List<IConcreteDiagramElement> reducedDiagramElements = diagramElements
                .Where(x => x.ModelElement != null)
                .Select(x => x)
                .ToList();

            Template template = LoadSelectedTemplate();

            TemplateProcessor processor;
            // Model elements are used only when the selection holds no diagram elements; for
            // example, 0 diagram elements and 3 model elements build the processor from the model
            // elements, and everything else uses the reduced diagram list with diagram elements
            // preferred.
            if (diagramElements.Count == 0 && modelElements != null && modelElements.Count > 0) {
                processor = new TemplateProcessor(template, Project, modelElements);
            } else {
                processor = new TemplateProcessor(template, Project, reducedDiagramElements);
                processor.PreferDiagramElements = true;
            }

            processor.Folder = MainForm.ApplicationProcessor.GetOrCreateContextFolder();
            processor.Diagram = MainForm.ApplicationProcessor.ContextDiagram;
            processor.TemplateSettings = this.templateSettings;

            processor.Process();

            // Highlighting follows the language declared by the loaded template, not the language
            // box.
            this.generatedCodeEditor.Keywords = new SyntaxHighlightResolver().GetSyntaxHighlightKeywords(template.Language);
            this.generatedCodeEditor.Text = processor.OutputString;

            // Defaults are saved only after a generation has run; this cast expects a language to
            // be selected.
            Settings.Default.DefaultSourceCodeLanguage = (this.languageComboBox.SelectedValue as CodeLanguage).Id;
            Settings.Default.DefaultSourceCodeTemplate = GetSelectedTemplateId();
            Settings.Default.Save();

            // The output is still shown, and only the first evaluation error is reported; the
            // editor is cleared when there was nothing to generate from or no template.
            if (processor.EvaluationExceptions.Count > 0) {
                TemplateEvaluationException ex = processor.EvaluationExceptions.FirstOrDefault();
                Localizer.Instance.ShowLocalizedMessageBox(ex.LocalizationKey, ex.ErrorParameter, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        } else
            this.generatedCodeEditor.Text = "";
    }

    private void LanguageComboBox_SelectedItemChanged(object sender, EventArgs e)
    {
        // A null default makes BindCodeLanguageTemplates select the first template of the new
        // language.
        BindCodeLanguageTemplates(null);
    }

    private void TemplateComboBox_Load(object sender, EventArgs e)
    {
        List<TemplateSetting> settings = SourceCodeGenerationSettingsManager.Instance.GetTemplateSettings(GetSelectedLanguageId(), GetSelectedTemplateId());
        // Copied into a new list, so later replacement of the sidebar's list leaves the manager's
        // list unchanged.
        this.templateSettings = new List<TemplateSetting>(settings);
    }
}
