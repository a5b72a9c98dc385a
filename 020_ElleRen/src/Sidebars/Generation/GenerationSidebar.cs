/*
 * Generates source code from diagram elements with a template chosen by language and template
 * name, and shows the result in an embedded code editor. At construction it loads the template
 * catalog and fills the language combo, then the template combo through BindCodeLanguageTemplates,
 * preselecting the language and template saved in settings. Changing the language rebinds the
 * templates without a preferred one. Generating takes either the whole context diagram or the
 * context selection and keeps only elements with a model element. It runs a TemplateProcessor over
 * them, shows the output, saves the chosen language and template as defaults and reports the first
 * evaluation error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using GarreTix.Controls;
using GarreTix.Controls.CodeEditorControl;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Generation.SourceCode;
using ElleRen.Core.Generation.Templates;
using ElleRen.Core.Generation.TemplateEvaluating;
using ElleRen.Core.Projecting;
using ElleRen.Properties;
using ElleRen.Sidebars.Base;

namespace ElleRen.Sidebars.Generation
{
  public partial class GenerationSidebar : BaseSidebar, ILocalizable
  {
    public GenerationSidebar()
    {
      InitializeComponent();
      Initialize();
      SetRenderers();
      ApplyLocalization();
      // The sidebar is disabled unless source-code generation is an available feature.
      Enabled = ApplicationInfo.IsAvailableFeature(ApplicationFeature.SourceCodeGeneration);
    }
    private void SetRenderers()
    {
      System.Windows.Forms.ToolStripRenderer renderer = ApplicationDefaults.DefaultToolStripRenderer;
      generationLanguageToolStrip.Renderer = renderer;
    }

    private void Initialize()
    {
      // At design time the catalog is not loaded, leaving both combo boxes empty.
      if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
        return;
      SourceCodeTemplates.Load();
      string languageID = Settings.Default.DefaultSourceCodeLanguage;
      languageToolStripComboBox.Items.Clear();
      // Setting SelectedIndex here already raises SelectedIndexChanged, which binds templates with
      // no preference; the call below then rebinds them with the saved template. If no language Id
      // equals the saved one, the first language is chosen. For example, a match on the third
      // language sets index 2.
      foreach (CodeLanguage language in SourceCodeTemplates.Languages)
      {
        languageToolStripComboBox.Items.Add(language);
        if (language.Id==languageID)
          languageToolStripComboBox.SelectedIndex = languageToolStripComboBox.Items.Count - 1;
      }
      if (languageToolStripComboBox.SelectedIndex==-1)
        languageToolStripComboBox.SelectedIndex = 0;
      BindCodeLanguageTemplates(Settings.Default.DefaultSourceCodeTemplate);

    }

    private void languageToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      BindCodeLanguageTemplates(null);
    }

    /// <summary>
    /// Templates are rebound only when a language is selected and the catalog has an entry for its
    /// Id; otherwise the template combo keeps its previous items. Clearing the items resets
    /// SelectedIndex to -1, so the check below falls back to the first template when no ID equals
    /// defaultTemplate. A null defaultTemplate selects the first template unless some template's ID
    /// is also null.
    /// </summary>
    private void BindCodeLanguageTemplates(string defaultTemplate)
    {
      CodeLanguage codeLanguage = languageToolStripComboBox.SelectedItem as CodeLanguage;
      if (codeLanguage!=null && SourceCodeTemplates.Templates.ContainsKey(codeLanguage.Id))
      {
        List<SourceCodeTemplate> templates = SourceCodeTemplates.Templates[codeLanguage.Id];
        templateToolStripComboBox.Items.Clear();
        foreach (SourceCodeTemplate template in templates)
        {
          templateToolStripComboBox.Items.Add(template);
          if (defaultTemplate==template.ID)
            templateToolStripComboBox.SelectedIndex = templateToolStripComboBox.Items.Count - 1;
        }
        if (templateToolStripComboBox.SelectedIndex < 0)
          templateToolStripComboBox.SelectedIndex = 0;
      }


    }

    private void generateButton_Click(object sender, EventArgs e)
    {
      // The diagram editor is activated before the context diagram and selection are read.
      MainForm.ActivateDiagramEditor();
      List<IConcreteDiagramElement> elements = null;
      // With Whole Diagram checked and a context diagram present, all its elements are used;
      // otherwise the context selection is used. If neither exists, the editor is cleared and
      // settings are left unchanged.
      if (wholeDiagramRadioButton.Checked && MainForm.ApplicationProcessor.ContextDiagram!=null)
        elements = MainForm.ApplicationProcessor.ContextDiagram.AllElements.ToList<IConcreteDiagramElement>();
      else if (MainForm.ApplicationProcessor.ContextSelection != null)
        elements = MainForm.ApplicationProcessor.ContextSelection.Elements.ToList<IConcreteDiagramElement>();
      if (elements!=null)
      {
        List<IConcreteDiagramElement> AllConcreteElements = (from x in elements where x.ModelElement!=null select x).ToList<IConcreteDiagramElement>();
        SourceCodeTemplate selectedTemplate = (SourceCodeTemplate)templateToolStripComboBox.SelectedItem;
        Template template = Template.Load(selectedTemplate.Path);
        // The template file is loaded from the selected entry's path and processed with diagram
        // elements preferred, the context folder (created if needed) and the context diagram.
        TemplateProcessor processor = new TemplateProcessor(template, this.Project, AllConcreteElements);
        processor.PreferDiagramElements = true;
        processor.Folder = MainForm.ApplicationProcessor.GetOrCreateContextFolder();
        processor.Diagram = MainForm.ApplicationProcessor.ContextDiagram;
        processor.Process();
        generaionCodeEditor.Text = processor.OutputString;
        // The language and template are saved only after a run, so the next Initialize preselects
        // them.
        Settings.Default.DefaultSourceCodeLanguage = ((CodeLanguage)languageToolStripComboBox.SelectedItem).Id;
        Settings.Default.DefaultSourceCodeTemplate = selectedTemplate.ID;
        Settings.Default.Save();
        // The output is shown even when errors occurred; only the first evaluation error is
        // reported, using its localization key and parameter.
        if (processor.EvaluationExceptions.Count > 0)
        {
          TemplateEvaluationException ex = processor.EvaluationExceptions.First<TemplateEvaluationException>();
          Localizer.Instance.ShowLocalizedMessageBox(ex.LocalizationKey, ex.ErrorParameter, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }
      }
      else
      {
        generaionCodeEditor.Text = "";
      }

    }   
    #region ILocalizable Members
    public SpecializedLocalizer ApplyLocalization()
    {
      // Texts come from the MainForm section under GenerationTabPanel, because LocalizedFormName
      // returns MainForm; the combo boxes only receive localized tooltips.
      SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "GenerationTabPanel");
      localizer.Localize("Generate", generateButton);
      localizer.Localize("GenerateFrom", generationSettingsGroupBox);
      localizer.Localize("WholeDiagram", wholeDiagramRadioButton);
      localizer.Localize("SelectedElements", onlySelectedRadioButton);
      languageToolStripComboBox.ToolTipText = localizer.Get("Language", true);
      templateToolStripComboBox.ToolTipText = localizer.Get("Template", true);
      return localizer;
    }

    public string LocalizedFormName
    {
      get { return "MainForm"; }
    }
    #endregion
  }
}
