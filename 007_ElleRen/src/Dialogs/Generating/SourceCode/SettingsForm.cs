/*
 * Dialog that gathers source code generation options and runs the generator. The constructor loads
 * the source code templates and the saved defaults into the controls and checks the open diagrams
 * in the project tree. Picking a language refills the template list, and picking a template loads
 * that template's stored options into the template settings control. The Generate button validates
 * the input, offers to create a missing output folder, and hands everything to a
 * TemplateProcessor. Only after a successful run are the choices written back to the application
 * settings, the per-template settings store and the recent-folder list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using GarreTix.Controls.Base;

using ElleRen.Core.CustomLists;
using ElleRen.Core.Generation.SourceCode;
using ElleRen.Core.Generation.Templates;
using ElleRen.Core.Generation.TemplateEvaluating;
using ElleRen.Core.Projecting;
using ElleRen.Configuration;
using ElleRen.Controls.ProjectTreePicker;
using ElleRen.ProjectTreeCreation;
using System.ComponentModel;
using ElleRen.Core;
using GarreTix.Controls.Utils;
using GarreTix.Controls.ImmediateSplitContainerControl;
using GarreTix.Controls.ThemedControls;
using GarreTix.Controls.EnhancedList;

namespace ElleRen.Dialogs.Generating.SourceCode
{
    using Properties = ElleRen.Properties;
    using FolderType = ElleRen.Configuration.FolderType;

public class SettingsForm : DialogForm
{
    /// <summary>
    /// The project being generated; Initialize binds the tree picker to it, and the processor
    /// receives it in Generate.
    /// </summary>
    private Project project;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.Button generateButton;
    private ImmediateSplitContainer mainSplitContainer;
    private System.Windows.Forms.Label languageLabel;
    private ThemedComboBox languageComboBox;
    private System.Windows.Forms.Button browseOutputDirectoryButton;
    private System.Windows.Forms.Label outputDirectoryLabel;
    private ThemedComboBox outputDirectoryComboBox;
    private System.Windows.Forms.TabControl mainTabControl;
    private System.Windows.Forms.TabPage generalTabPage;
    private System.Windows.Forms.TabPage importsTabPage;
    private ThemedTextBox importNameTextBox;
    private System.Windows.Forms.Button addButton;
    private System.Windows.Forms.Button moveUpButton;
    private System.Windows.Forms.Button moveDownButton;
    private System.Windows.Forms.Button removeButton;
    private System.Windows.Forms.Label templateLabel;
    private ThemedComboBox templateComboBox;
    private System.Windows.Forms.GroupBox groupBox;
    private System.Windows.Forms.CheckBox createSubDirectoriesForPackagesCheckBox;
    private System.Windows.Forms.Label encodingLabel;
    private ThemedComboBox encodingComboBox;
    private ProjectTreePicker projectTreePicker;
    private System.Windows.Forms.CheckBox oneFilePerDiagramCheckBox;
    private System.Windows.Forms.TabPage templateOptionsTabPage;
    private TemplateSettingsControl templateSettingsControl;
    private EnhancedListBox importsListBox;

    /// <summary>
    /// Stays null unless designer components are added; Dispose checks for null before disposing
    /// it.
    /// </summary>
    private IContainer components = null;

    /// <summary>
    /// Hidden so the designer never writes this property into InitializeComponent; it is set only
    /// by the constructor.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Project Project
    {
        get { return project; }
        private set { project = value; }
    }

    /// <summary>
    /// Project must be assigned before Initialize runs, because Initialize passes the field to the
    /// tree picker. Open diagrams are checked after that binding so the picker has a tree to mark,
    /// then the tree is expanded two levels.
    /// </summary>
    public SettingsForm(Project project, List<Diagram> openDiagrams)
    {
        InitializeComponent();
        InitializeScalingAndTheme();
        SetMinimumSize(625, 310);

        Project = project;
        Initialize();
        InitializeEncodings();
        projectTreePicker.CheckDiagrams(openDiagrams);
        projectTreePicker.Expand(2);
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        InitializeIcons();
    }

    private void InitializeEncodings()
    {
        encodingComboBox.SetItems(new string[]{"UTF-8", "UTF-7", "UTF-32", "Unicode", "Unicode Big Endian", "ASCII"});
    }

    /// <summary>
    /// Runs from OnLoad rather than the constructor, so the images are applied once the form is
    /// about to be shown.
    /// </summary>
    private void InitializeIcons()
    {
        moveDownButton.SetButtonImage(Resources.Properties.Resources.Down1, this);
        moveUpButton.SetButtonImage(Resources.Properties.Resources.Up1, this);
    }

    protected override void OnActivated(EventArgs e)
    {
        base.OnActivated(e);
        // When the feature is unavailable, the form is disabled at once and Close is posted
        // through BeginInvoke, so it runs after the activation handling has returned rather than
        // inside it.
        if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.SourceCodeGeneration))
        {
            Enabled = false;
            BeginInvoke(new MethodInvoker(CloseIt));
        }
    }

    private void CloseIt()
    {
        Close();
    }

    private void SettingForm_Load(Object sender, EventArgs e)
    {
    }

    private void Initialize()
    {
        string language = Properties.Settings.Default.DefaultSourceCodeLanguage;

        // Templates must be loaded before Languages and Templates are read here and in
        // BindTemplates.
        SourceCodeTemplates.Load();

        foreach(CodeLanguage codeLanguage in SourceCodeTemplates.Languages)
        {
            languageComboBox.AddItem(codeLanguage);

            if (codeLanguage.Id == language)
            {
                // The language just added is the last item, so ItemsCount - 1 selects it; the
                // saved template ID is then passed so BindTemplates can preselect that template
                // too.
                languageComboBox.SelectedIndex = languageComboBox.ItemsCount - 1;
                BindTemplates(codeLanguage, Properties.Settings.Default.DefaultSourceCodeTemplate);
            }
        }

        createSubDirectoriesForPackagesCheckBox.Checked = Properties.Settings.Default.SourceCodeGenerationSubdirectoriesForPackages;
        oneFilePerDiagramCheckBox.Checked = Properties.Settings.Default.SourceCodeGenerationOneFilePerDiagram;
        SelectEncoding(Properties.Settings.Default.SourceCodeGenerationEncoding);
        projectTreePicker.Project = project;
        outputDirectoryComboBox.SetItems(FolderManager.Default.GetFolders(FolderType.SourceCodeGeneration));
        encodingComboBox.SelectedIndex = 0;
    }

    private void browseOutputDirectoryButton_Click(Object sender, EventArgs e)
    {
        FolderBrowserDialog dialog = new FolderBrowserDialog();
        DialogResult result = dialog.ShowDialog(this);
        if (result == DialogResult.OK)
        {
            outputDirectoryComboBox.Text = dialog.SelectedPath ?? "";
        }
    }

    private void generateButton_Click(Object sender, EventArgs e)
    {
        // The generate button carries DialogResult.OK, so a click would close the form; on failure
        // the result is reset to None to keep the dialog open. Settings are saved only after a
        // successful run.
        if (Generate()) SaveDialogSettings();
        else DialogResult = DialogResult.None;
    }

    /// <summary>
    /// Returns false after showing a message when no template is selected, the trimmed output path
    /// is blank, the user declines to create a missing folder, or creation throws. Any exception
    /// from CreateDirectory is caught and reported with the path.
    /// </summary>
    private bool Generate()
    {
        SourceCodeTemplate template = templateComboBox.SelectedValue as SourceCodeTemplate;
        if (template == null)
        {
            GarreTix.Localization.Localizer.Instance.ShowLocalizedMessageBox("NoOutputLanguageSelected", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        if (outputDirectoryComboBox.Text.Trim() == "")
        {
            GarreTix.Localization.Localizer.Instance.ShowLocalizedMessageBox("NoOutputDirectorySelected", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        GarreTixPath outputPath = GarreTixPath.Parse(outputDirectoryComboBox.Text.Trim());
        if (!ApplicationProfile.Default.FolderExists(outputPath))
        {
            if (GarreTix.Localization.Localizer.Instance.ShowLocalizedMessageBox("OutputDirectoryDoesNotExist", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                try
                {
                    ApplicationProfile.Default.CreateDirectory(outputPath);
                }
                catch
                {
                    GarreTix.Localization.Localizer.Instance.ShowLocalizedMessageBox("DirectoryCannotBeCreated", outputPath.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else return false;
        }

        // Only the elements checked in the tree picker are handed to the processor.
        List<IConcreteDiagramElement> elements = projectTreePicker.GetCheckedConcreteElements();

        Template sourceCodeTemplate = Template.Load(template.Path);
        TemplateProcessor processor = new TemplateProcessor(sourceCodeTemplate, outputPath, project, elements)
        {
            TemplateSettings = templateSettingsControl.GetTemplateSettings(),
            OutputEncoding = GetSelectedEncoding(),
            CreateSubDirectoriesForPackages = createSubDirectoriesForPackagesCheckBox.Checked,
            OneFilePerDiagram = oneFilePerDiagramCheckBox.Checked,
            PreferDiagramElements = oneFilePerDiagramCheckBox.Checked,
            Imports = GetImports()
        };

        processor.Process();
        return true;
    }

    private Encoding GetSelectedEncoding()
    {
        // Matches the display strings set in InitializeEncodings, so a renamed entry there falls
        // through to the default. A null or unknown value yields UTF-8.
        string encoding = (string)encodingComboBox.SelectedValue;
        switch(encoding)
        {
            case "UTF-8":
                return Encoding.UTF8;
            case "UTF-32":
                return Encoding.UTF32;
            case "UTF-7":
                return Encoding.UTF7;
            case "ASCII":
                return Encoding.ASCII;
            case "Unicode Big Endian":
                return Encoding.BigEndianUnicode;
            case "Unicode":
                return Encoding.Unicode;
            default:
                return Encoding.UTF8;
        }
    }

    private void SelectEncoding(string encoding)
    {
        encodingComboBox.SelectedValue = encoding;
    }

    /// <summary>
    /// Keeps the list's order, which the move buttons control; each entry is its item's ToString
    /// text.
    /// </summary>
    private List<string> GetImports()
    {
        List<string> result = new List<string>();
        foreach(var item in importsListBox.Items)
        {
            result.Add(item.ToString());
        }
        return result;
    }

    private void addButton_Click(Object sender, EventArgs e)
    {
        // Blank or whitespace-only input is ignored; duplicates are not checked. The box is
        // cleared after each add.
        if (importNameTextBox.Text.Trim().Length > 0)
        {
            importsListBox.AddItem(new GarreTix.Controls.EnhancedList.EnhancedListItem(importNameTextBox.Text.Trim()), false);
            importNameTextBox.Text = "";
        }
    }

    private void removeButton_Click(Object sender, EventArgs e)
    {
        if (importsListBox.SelectedIndex < 0) return;
        importsListBox.RemoveAt(importsListBox.SelectedIndex);
    }
    
    private void operationMoveDownButton_Click(Object sender, EventArgs e)
    {
        int index = importsListBox.SelectedIndex;
        // Requires a selection that is not already last. With three items and index 1, the item is
        // removed and a new item with the same text is inserted at 2, and the selection follows
        // it.
        if (index >= 0 && index < importsListBox.Items.Count - 1)
        {
            // Only the text is carried over; the moved entry is a new EnhancedListItem.
            string text = importsListBox.Items[index].Text;
            importsListBox.RemoveAt(index);
            importsListBox.InsertItem(index + 1, new GarreTix.Controls.EnhancedList.EnhancedListItem(text));
            importsListBox.SelectedIndex = index + 1;
        }
    }

    private void operationMoveUpButton_Click(Object sender, EventArgs e)
    {
        int index = importsListBox.SelectedIndex;
        // Index 0 and no selection (-1) are both skipped; otherwise it mirrors the move-down swap
        // toward index - 1.
        if (index > 0)
        {
            string text = importsListBox.Items[index].Text;
            importsListBox.RemoveAt(index);
            importsListBox.InsertItem(index - 1, new GarreTix.Controls.EnhancedList.EnhancedListItem(text));
            importsListBox.SelectedIndex = index - 1;
        }
    }

    public override string LocalizedFormName
    {
        get { return "SourceCodeGenerationSettingsForm"; }
    }

    private void languageComboBox_SelectedIndexChanged(Object sender, EventArgs e)
    {
        CodeLanguage codeLanguage = languageComboBox.SelectedValue as CodeLanguage;
        if (codeLanguage != null)
        {
            BindTemplates(codeLanguage, null);
        }
    }

    /// <summary>
    /// Rebuilds the template list for the language. The template whose ID equals defaultTemplate is
    /// selected; if none matches, including when null is passed from the language handler, the
    /// first template is selected, and an empty list leaves nothing selected. For templates A, B, C
    /// with default "B", index 1 is selected.
    /// </summary>
    private void BindTemplates(CodeLanguage language, string defaultTemplate)
    {
        List<SourceCodeTemplate> templates = SourceCodeTemplates.Templates[language.Id];
        templateComboBox.Clear();

        foreach (SourceCodeTemplate sourceCodeTemplate in templates)
        {
            templateComboBox.AddItem(sourceCodeTemplate);
            if (sourceCodeTemplate.ID == defaultTemplate) templateComboBox.SelectedIndex = templateComboBox.ItemsCount - 1;
        }

        if (templateComboBox.SelectedIndex < 0 && templateComboBox.ItemsCount > 0) templateComboBox.SelectedIndex = 0;
    }

    private void SaveDialogSettings()
    {
        // Both casts assume a selection; Generate has already returned false when no template was
        // selected, and this runs only after it succeeds.
        Properties.Settings.Default.DefaultSourceCodeLanguage = ((CodeLanguage)languageComboBox.SelectedValue).Id;
        Properties.Settings.Default.DefaultSourceCodeTemplate = ((SourceCodeTemplate)templateComboBox.SelectedValue).ID;
        Properties.Settings.Default.SourceCodeGenerationSubdirectoriesForPackages = createSubDirectoriesForPackagesCheckBox.Checked;
        Properties.Settings.Default.SourceCodeGenerationOneFilePerDiagram = oneFilePerDiagramCheckBox.Checked;
        Properties.Settings.Default.SourceCodeGenerationEncoding = encodingComboBox.SelectedValue?.ToString();
        Properties.Settings.Default.Save();

        // Stores the current template options under the language and template ID pair, the same
        // key templateComboBox_SelectedIndexChanged reads them back with.
        SourceCodeGenerationSettingsManager.Instance.AddTemplateSettings(new ElleRen.Core.Generation.SourceCode.SourceCodeTemplateIdentifier(GetSelectedLanguageId(), GetSelectedTemplateId()), templateSettingsControl.GetTemplateSettings());
        FolderManager.Default.AddRecentFolder(outputDirectoryComboBox.Text, FolderType.SourceCodeGeneration);
    }

    private void templateComboBox_SelectedIndexChanged(Object sender, EventArgs e)
    {
        // The template is assigned before its stored settings are applied, so the control holds
        // the new template when SetTemplateSettings runs.
        templateSettingsControl.Template = GetSelectedTemplate();

        List<TemplateSetting> templateSettings = SourceCodeGenerationSettingsManager.Instance.GetTemplateSettings(GetSelectedLanguageId(), GetSelectedTemplateId());
        templateSettingsControl.SetTemplateSettings(templateSettings);
    }

    private SourceCodeTemplate GetSelectedTemplate()
    {
        return templateComboBox.SelectedValue as SourceCodeTemplate;
    }

    private string GetSelectedLanguageId()
    {
        // Throws NullReferenceException when no language is selected, unlike
        // GetSelectedTemplateId, which returns null.
        return (languageComboBox.SelectedValue as CodeLanguage).Id;
    }

    private string GetSelectedTemplateId()
    {
        return GetSelectedTemplate()?.ID;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout: the project tree on the left of a vertical split, and tabs for general
    /// options, imports and template options on the right. AcceptButton and CancelButton map Enter
    /// and Escape to the generate and cancel buttons, whose DialogResult values close the dialog.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsForm));
        cancelButton = new System.Windows.Forms.Button();
        generateButton = new System.Windows.Forms.Button();
        mainSplitContainer = new ImmediateSplitContainer();
        groupBox = new System.Windows.Forms.GroupBox();
        projectTreePicker = new ProjectTreePicker();
        mainTabControl = new System.Windows.Forms.TabControl();
        generalTabPage = new System.Windows.Forms.TabPage();
        oneFilePerDiagramCheckBox = new System.Windows.Forms.CheckBox();
        encodingLabel = new System.Windows.Forms.Label();
        encodingComboBox = new ThemedComboBox();
        createSubDirectoriesForPackagesCheckBox = new System.Windows.Forms.CheckBox();
        templateLabel = new System.Windows.Forms.Label();
        templateComboBox = new ThemedComboBox();
        languageLabel = new System.Windows.Forms.Label();
        browseOutputDirectoryButton = new System.Windows.Forms.Button();
        languageComboBox = new ThemedComboBox();
        outputDirectoryLabel = new System.Windows.Forms.Label();
        outputDirectoryComboBox = new ThemedComboBox();
        importsTabPage = new System.Windows.Forms.TabPage();
        moveUpButton = new System.Windows.Forms.Button();
        moveDownButton = new System.Windows.Forms.Button();
        removeButton = new System.Windows.Forms.Button();
        importNameTextBox = new ThemedTextBox();
        addButton = new System.Windows.Forms.Button();
        importsListBox = new EnhancedListBox();
        templateOptionsTabPage = new System.Windows.Forms.TabPage();
        templateSettingsControl = new TemplateSettingsControl();
        groupBox.SuspendLayout();
        mainTabControl.SuspendLayout();
        generalTabPage.SuspendLayout();
        importsTabPage.SuspendLayout();
        templateOptionsTabPage.SuspendLayout();
        SuspendLayout();
        // 
        // cancelButton
        // 
        cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Location = new System.Drawing.Point(526, 398);
        cancelButton.Name = "cancelButton";
        cancelButton.Size = new System.Drawing.Size(75, 23);
        cancelButton.TabIndex = 2;
        cancelButton.Text = "%%Buttons.Cancel";
        cancelButton.UseVisualStyleBackColor = true;
        // 
        // generateButton
        // 
        generateButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        generateButton.DialogResult = DialogResult.OK;
        generateButton.Location = new System.Drawing.Point(445, 398);
        generateButton.Name = "generateButton";
        generateButton.Size = new System.Drawing.Size(75, 23);
        generateButton.TabIndex = 1;
        generateButton.Text = "##Generate";
        generateButton.UseVisualStyleBackColor = true;
        generateButton.Click += new EventHandler(generateButton_Click);
        // 
        // mainSplitContainer
        // 
        mainSplitContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        mainSplitContainer.Location = new System.Drawing.Point(12, 12);
        mainSplitContainer.Name = "mainSplitContainer";
        mainSplitContainer.Orientation = ImmediateSplitContainer.SplitterOrientation.Vertical;
        mainSplitContainer.Panel1.Controls.Add(groupBox);
        mainSplitContainer.Panel1.Location = new System.Drawing.Point(0, 0);
        mainSplitContainer.Panel1.Name = "";
        mainSplitContainer.Panel1.Size = new System.Drawing.Size(250, 100);
        mainSplitContainer.Panel1.TabIndex = 2;
        mainSplitContainer.Panel1Collapsed = false;
        mainSplitContainer.Panel1Fixed = true;
        mainSplitContainer.Panel1MinSize = 50;
        mainSplitContainer.Panel2.Controls.Add(mainTabControl);
        mainSplitContainer.Panel2.Location = new System.Drawing.Point(0, 0);
        mainSplitContainer.Panel2.Name = "";
        mainSplitContainer.Panel2.TabIndex = 0;
        mainSplitContainer.Panel2Collapsed = false;
        mainSplitContainer.Panel2MinSize = 50;
        mainSplitContainer.Size = new System.Drawing.Size(589, 380);
        mainSplitContainer.SplitterDistance = 250;
        mainSplitContainer.TabIndex = 0;
        // 
        // groupBox
        // 
        groupBox.Controls.Add(projectTreePicker);
        groupBox.Dock = DockStyle.Fill;
        groupBox.Location = new System.Drawing.Point(0, 0);
        groupBox.Name = "groupBox";
        groupBox.Size = new System.Drawing.Size(250, 100);
        groupBox.TabIndex = 0;
        groupBox.TabStop = false;
        // 
        // projectTreePicker
        // 
        projectTreePicker.AllowReorder = false;
        projectTreePicker.ButtonPanelPosition = PanelPosition.Bottom;
        projectTreePicker.Dock = DockStyle.Fill;
        projectTreePicker.IncludingComments = true;
        projectTreePicker.IncludingEntities = true;
        projectTreePicker.IncludingGroups = true;
        projectTreePicker.IncludingRelations = true;
        projectTreePicker.Location = new System.Drawing.Point(3, 27);
        projectTreePicker.Name = "projectTreePicker";
        projectTreePicker.Project = null;
        projectTreePicker.Size = new System.Drawing.Size(244, 70);
        projectTreePicker.TabIndex = 0;
        projectTreePicker.TreeType = ProjectTreeViewType.Hierarchical;
        // 
        // mainTabControl
        // 
        mainTabControl.Controls.Add(generalTabPage);
        mainTabControl.Controls.Add(importsTabPage);
        mainTabControl.Controls.Add(templateOptionsTabPage);
        mainTabControl.Dock = DockStyle.Fill;
        mainTabControl.Location = new System.Drawing.Point(0, 0);
        mainTabControl.Name = "mainTabControl";
        mainTabControl.SelectedIndex = 0;
        mainTabControl.Size = new System.Drawing.Size(200, 100);
        mainTabControl.TabIndex = 0;
        // 
        // generalTabPage
        // 
        generalTabPage.Controls.Add(oneFilePerDiagramCheckBox);
        generalTabPage.Controls.Add(encodingLabel);
        generalTabPage.Controls.Add(encodingComboBox);
        generalTabPage.Controls.Add(createSubDirectoriesForPackagesCheckBox);
        generalTabPage.Controls.Add(templateLabel);
        generalTabPage.Controls.Add(templateComboBox);
        generalTabPage.Controls.Add(languageLabel);
        generalTabPage.Controls.Add(browseOutputDirectoryButton);
        generalTabPage.Controls.Add(languageComboBox);
        generalTabPage.Controls.Add(outputDirectoryLabel);
        generalTabPage.Controls.Add(outputDirectoryComboBox);
        generalTabPage.Location = new System.Drawing.Point(4, 34);
        generalTabPage.Name = "generalTabPage";
        generalTabPage.Padding = new Padding(3);
        generalTabPage.Size = new System.Drawing.Size(192, 62);
        generalTabPage.TabIndex = 0;
        generalTabPage.Text = "##General";
        generalTabPage.UseVisualStyleBackColor = true;
        // 
        // oneFilePerDiagramCheckBox
        // 
        oneFilePerDiagramCheckBox.AutoSize = true;
        oneFilePerDiagramCheckBox.Location = new System.Drawing.Point(9, 153);
        oneFilePerDiagramCheckBox.Name = "oneFilePerDiagramCheckBox";
        oneFilePerDiagramCheckBox.Size = new System.Drawing.Size(211, 29);
        oneFilePerDiagramCheckBox.TabIndex = 10;
        oneFilePerDiagramCheckBox.Text = "##OneFilePerDiagram";
        oneFilePerDiagramCheckBox.UseVisualStyleBackColor = true;
        // 
        // encodingLabel
        // 
        encodingLabel.AutoSize = true;
        encodingLabel.Location = new System.Drawing.Point(6, 106);
        encodingLabel.Name = "encodingLabel";
        encodingLabel.Size = new System.Drawing.Size(108, 25);
        encodingLabel.TabIndex = 7;
        encodingLabel.Text = "##Encoding";
        // 
        // encodingComboBox
        // 
        encodingComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        encodingComboBox.AutoCompleteFromDropDown = false;
        encodingComboBox.AutoCompleteMode = AutoCompleteMode.None;
        encodingComboBox.AutoCompleteSource = AutoCompleteSource.None;
        encodingComboBox.AutoHeight = false;
        encodingComboBox.BackColor = System.Drawing.SystemColors.Window;
        encodingComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
        encodingComboBox.ButtonSize = 20;
        encodingComboBox.CustomItemDrawing = false;
        encodingComboBox.DataSource = null;
        encodingComboBox.DisplayMember = null;
        encodingComboBox.DropDownHeight = 0;
        encodingComboBox.DropDownKind = ComboBoxKind.DropDownList;
        encodingComboBox.DropDownWidth = 0;
        encodingComboBox.ItemCreationFunc = null;
        encodingComboBox.ItemHeight = 18;
        encodingComboBox.ItemOffset = 3;
        encodingComboBox.ItemPadding = new Padding(2);
        encodingComboBox.Location = new System.Drawing.Point(108, 103);
        encodingComboBox.MaxDropDownItems = 10;
        encodingComboBox.MaxLength = 32767;
        encodingComboBox.Name = "encodingComboBox";
        encodingComboBox.SelectedIndex = -1;
        encodingComboBox.SelectedItem = null;
        encodingComboBox.SelectedListItem = null;
        encodingComboBox.SelectedValue = null;
        encodingComboBox.SelectionLength = 0;
        encodingComboBox.SelectionStart = 0;
        encodingComboBox.ShowBorder = true;
        encodingComboBox.Size = new System.Drawing.Size(78, 21);
        encodingComboBox.TabIndex = 8;
        encodingComboBox.UseDefaultTheme = true;
        encodingComboBox.UseSystemTheme = true;
        encodingComboBox.ValueMember = null;
        // 
        // createSubDirectoriesForPackagesCheckBox
        // 
        createSubDirectoriesForPackagesCheckBox.AutoSize = true;
        createSubDirectoriesForPackagesCheckBox.Checked = true;
        createSubDirectoriesForPackagesCheckBox.CheckState = CheckState.Checked;
        createSubDirectoriesForPackagesCheckBox.Location = new System.Drawing.Point(9, 130);
        createSubDirectoriesForPackagesCheckBox.Name = "createSubDirectoriesForPackagesCheckBox";
        createSubDirectoriesForPackagesCheckBox.Size = new System.Drawing.Size(323, 29);
        createSubDirectoriesForPackagesCheckBox.TabIndex = 9;
        createSubDirectoriesForPackagesCheckBox.Text = "##CreateSubDirectoriesForPackages";
        createSubDirectoriesForPackagesCheckBox.UseVisualStyleBackColor = true;
        // 
        // templateLabel
        // 
        templateLabel.AutoSize = true;
        templateLabel.Location = new System.Drawing.Point(6, 36);
        templateLabel.Name = "templateLabel";
        templateLabel.Size = new System.Drawing.Size(105, 25);
        templateLabel.TabIndex = 2;
        templateLabel.Text = "##Template";
        // 
        // templateComboBox
        // 
        templateComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        templateComboBox.AutoCompleteFromDropDown = false;
        templateComboBox.AutoCompleteMode = AutoCompleteMode.None;
        templateComboBox.AutoCompleteSource = AutoCompleteSource.None;
        templateComboBox.AutoHeight = false;
        templateComboBox.BackColor = System.Drawing.SystemColors.Window;
        templateComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
        templateComboBox.ButtonSize = 20;
        templateComboBox.CustomItemDrawing = false;
        templateComboBox.DataSource = null;
        templateComboBox.DisplayMember = null;
        templateComboBox.DropDownHeight = 0;
        templateComboBox.DropDownKind = ComboBoxKind.DropDownList;
        templateComboBox.DropDownWidth = 0;
        templateComboBox.ItemCreationFunc = null;
        templateComboBox.ItemHeight = 18;
        templateComboBox.ItemOffset = 3;
        templateComboBox.ItemPadding = new Padding(2);
        templateComboBox.Location = new System.Drawing.Point(108, 33);
        templateComboBox.MaxDropDownItems = 10;
        templateComboBox.MaxLength = 32767;
        templateComboBox.Name = "templateComboBox";
        templateComboBox.SelectedIndex = -1;
        templateComboBox.SelectedItem = null;
        templateComboBox.SelectedListItem = null;
        templateComboBox.SelectedValue = null;
        templateComboBox.SelectionLength = 0;
        templateComboBox.SelectionStart = 0;
        templateComboBox.ShowBorder = true;
        templateComboBox.Size = new System.Drawing.Size(78, 21);
        templateComboBox.TabIndex = 3;
        templateComboBox.UseDefaultTheme = true;
        templateComboBox.UseSystemTheme = true;
        templateComboBox.ValueMember = null;
        templateComboBox.SelectedIndexChanged += new EventHandler(templateComboBox_SelectedIndexChanged);
        // 
        // languageLabel
        // 
        languageLabel.AutoSize = true;
        languageLabel.Location = new System.Drawing.Point(6, 9);
        languageLabel.Name = "languageLabel";
        languageLabel.Size = new System.Drawing.Size(111, 25);
        languageLabel.TabIndex = 0;
        languageLabel.Text = "##Language";
        // 
        // browseOutputDirectoryButton
        // 
        browseOutputDirectoryButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        browseOutputDirectoryButton.Location = new System.Drawing.Point(159, 74);
        browseOutputDirectoryButton.Name = "browseOutputDirectoryButton";
        browseOutputDirectoryButton.Size = new System.Drawing.Size(27, 23);
        browseOutputDirectoryButton.TabIndex = 6;
        browseOutputDirectoryButton.Text = "...";
        browseOutputDirectoryButton.UseVisualStyleBackColor = true;
        browseOutputDirectoryButton.Click += new EventHandler(browseOutputDirectoryButton_Click);
        // 
        // languageComboBox
        // 
        languageComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        languageComboBox.AutoCompleteFromDropDown = false;
        languageComboBox.AutoCompleteMode = AutoCompleteMode.None;
        languageComboBox.AutoCompleteSource = AutoCompleteSource.None;
        languageComboBox.AutoHeight = false;
        languageComboBox.BackColor = System.Drawing.SystemColors.Window;
        languageComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
        languageComboBox.ButtonSize = 20;
        languageComboBox.CustomItemDrawing = false;
        languageComboBox.DataSource = null;
        languageComboBox.DisplayMember = null;
        languageComboBox.DropDownHeight = 0;
        languageComboBox.DropDownKind = ComboBoxKind.DropDownList;
        languageComboBox.DropDownWidth = 0;
        languageComboBox.ItemCreationFunc = null;
        languageComboBox.ItemHeight = 18;
        languageComboBox.ItemOffset = 3;
        languageComboBox.ItemPadding = new Padding(2);
        languageComboBox.Location = new System.Drawing.Point(108, 6);
        languageComboBox.MaxDropDownItems = 10;
        languageComboBox.MaxLength = 32767;
        languageComboBox.Name = "languageComboBox";
        languageComboBox.SelectedIndex = -1;
        languageComboBox.SelectedItem = null;
        languageComboBox.SelectedListItem = null;
        languageComboBox.SelectedValue = null;
        languageComboBox.SelectionLength = 0;
        languageComboBox.SelectionStart = 0;
        languageComboBox.ShowBorder = true;
        languageComboBox.Size = new System.Drawing.Size(78, 21);
        languageComboBox.TabIndex = 1;
        languageComboBox.UseDefaultTheme = true;
        languageComboBox.UseSystemTheme = true;
        languageComboBox.ValueMember = null;
        languageComboBox.SelectedIndexChanged += new EventHandler(languageComboBox_SelectedIndexChanged);
        // 
        // outputDirectoryLabel
        // 
        outputDirectoryLabel.AutoSize = true;
        outputDirectoryLabel.Location = new System.Drawing.Point(6, 79);
        outputDirectoryLabel.Name = "outputDirectoryLabel";
        outputDirectoryLabel.Size = new System.Drawing.Size(163, 25);
        outputDirectoryLabel.TabIndex = 4;
        outputDirectoryLabel.Text = "##OutputDirectory";
        // 
        // outputDirectoryComboBox
        // 
        outputDirectoryComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        outputDirectoryComboBox.AutoCompleteFromDropDown = false;
        outputDirectoryComboBox.AutoCompleteMode = AutoCompleteMode.None;
        outputDirectoryComboBox.AutoCompleteSource = AutoCompleteSource.None;
        outputDirectoryComboBox.AutoHeight = false;
        outputDirectoryComboBox.BackColor = System.Drawing.SystemColors.Window;
        outputDirectoryComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
        outputDirectoryComboBox.ButtonSize = 20;
        outputDirectoryComboBox.CustomItemDrawing = false;
        outputDirectoryComboBox.DataSource = null;
        outputDirectoryComboBox.DisplayMember = null;
        outputDirectoryComboBox.DropDownHeight = 0;
        outputDirectoryComboBox.DropDownKind = ComboBoxKind.DropDown;
        outputDirectoryComboBox.DropDownWidth = 0;
        outputDirectoryComboBox.ItemCreationFunc = null;
        outputDirectoryComboBox.ItemHeight = 18;
        outputDirectoryComboBox.ItemOffset = 3;
        outputDirectoryComboBox.ItemPadding = new Padding(2);
        outputDirectoryComboBox.Location = new System.Drawing.Point(108, 76);
        outputDirectoryComboBox.MaxDropDownItems = 10;
        outputDirectoryComboBox.MaxLength = 32767;
        outputDirectoryComboBox.Name = "outputDirectoryComboBox";
        outputDirectoryComboBox.SelectedIndex = -1;
        outputDirectoryComboBox.SelectedItem = null;
        outputDirectoryComboBox.SelectedListItem = null;
        outputDirectoryComboBox.SelectedValue = null;
        outputDirectoryComboBox.SelectionLength = 0;
        outputDirectoryComboBox.SelectionStart = 0;
        outputDirectoryComboBox.ShowBorder = true;
        outputDirectoryComboBox.Size = new System.Drawing.Size(45, 21);
        outputDirectoryComboBox.TabIndex = 5;
        outputDirectoryComboBox.UseDefaultTheme = true;
        outputDirectoryComboBox.UseSystemTheme = true;
        outputDirectoryComboBox.ValueMember = null;
        // 
        // importsTabPage
        // 
        importsTabPage.Controls.Add(moveUpButton);
        importsTabPage.Controls.Add(moveDownButton);
        importsTabPage.Controls.Add(removeButton);
        importsTabPage.Controls.Add(importNameTextBox);
        importsTabPage.Controls.Add(addButton);
        importsTabPage.Controls.Add(importsListBox);
        importsTabPage.Location = new System.Drawing.Point(4, 34);
        importsTabPage.Name = "importsTabPage";
        importsTabPage.Padding = new Padding(3);
        importsTabPage.Size = new System.Drawing.Size(192, 62);
        importsTabPage.TabIndex = 1;
        importsTabPage.Text = "##Imports";
        importsTabPage.UseVisualStyleBackColor = true;
        // 
        // moveUpButton
        // 
        moveUpButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        moveUpButton.Image = (System.Drawing.Image)resources.GetObject("moveUpButton.Image");
        moveUpButton.Location = new System.Drawing.Point(151, 33);
        moveUpButton.Name = "moveUpButton";
        moveUpButton.Size = new System.Drawing.Size(35, 23);
        moveUpButton.TabIndex = 5;
        moveUpButton.UseVisualStyleBackColor = true;
        moveUpButton.Click += new EventHandler(operationMoveUpButton_Click);
        // 
        // moveDownButton
        // 
        moveDownButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        moveDownButton.Image = (System.Drawing.Image)resources.GetObject("moveDownButton.Image");
        moveDownButton.Location = new System.Drawing.Point(111, 33);
        moveDownButton.Name = "moveDownButton";
        moveDownButton.Size = new System.Drawing.Size(35, 23);
        moveDownButton.TabIndex = 4;
        moveDownButton.UseVisualStyleBackColor = true;
        moveDownButton.Click += new EventHandler(operationMoveDownButton_Click);
        // 
        // removeButton
        // 
        removeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        removeButton.Location = new System.Drawing.Point(111, -25);
        removeButton.Name = "removeButton";
        removeButton.Size = new System.Drawing.Size(75, 23);
        removeButton.TabIndex = 3;
        removeButton.Text = "%%Buttons.Remove";
        removeButton.UseVisualStyleBackColor = true;
        removeButton.Click += new EventHandler(removeButton_Click);
        // 
        // importNameTextBox
        // 
        importNameTextBox.AcceptsReturn = false;
        importNameTextBox.AcceptsTab = false;
        importNameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        importNameTextBox.AutoCompleteMode = AutoCompleteMode.None;
        importNameTextBox.AutoCompleteSource = AutoCompleteSource.None;
        importNameTextBox.AutoHeight = true;
        importNameTextBox.BackColor = System.Drawing.SystemColors.Window;
        importNameTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
        importNameTextBox.CharacterCasing = CharacterCasing.Normal;
        importNameTextBox.Location = new System.Drawing.Point(6, 8);
        importNameTextBox.MaxLength = 32767;
        importNameTextBox.Modified = false;
        importNameTextBox.Multiline = false;
        importNameTextBox.Name = "importNameTextBox";
        importNameTextBox.PasswordChar = '\0';
        importNameTextBox.ReadOnly = false;
        importNameTextBox.ScrollBars = ScrollBars.None;
        importNameTextBox.SelectedText = "";
        importNameTextBox.SelectionLength = 0;
        importNameTextBox.SelectionStart = 0;
        importNameTextBox.ShowBorder = true;
        importNameTextBox.Size = new System.Drawing.Size(99, 31);
        importNameTextBox.TabIndex = 0;
        importNameTextBox.TextAlign = HorizontalAlignment.Left;
        importNameTextBox.UseDefaultTheme = true;
        importNameTextBox.UseSystemPasswordChar = false;
        importNameTextBox.UseSystemTheme = true;
        importNameTextBox.WordWrap = true;
        // 
        // addButton
        // 
        addButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        addButton.Location = new System.Drawing.Point(111, 6);
        addButton.Name = "addButton";
        addButton.Size = new System.Drawing.Size(75, 23);
        addButton.TabIndex = 1;
        addButton.Text = "%%Buttons.Add";
        addButton.UseVisualStyleBackColor = true;
        addButton.Click += new EventHandler(addButton_Click);
        // 
        // importsListBox
        // 
        importsListBox.AllowDrop = true;
        importsListBox.AllowItemMoving = false;
        importsListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        importsListBox.AutoHideScrollbar = false;
        importsListBox.BackColor = System.Drawing.SystemColors.Window;
        importsListBox.BasicGroupHeaderHeight = 18;
        importsListBox.BasicItemHeight = 40;
        importsListBox.CheckOnClick = false;
        importsListBox.CustomItemDrawing = false;
        importsListBox.DisplayMember = null;
        importsListBox.ForeColor = System.Drawing.SystemColors.WindowText;
        importsListBox.GroupFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        importsListBox.ItemPadding = new Padding(0);
        importsListBox.LineBackgroundAlternating = true;
        importsListBox.ListBoxType = null;
        importsListBox.Location = new System.Drawing.Point(6, 35);
        importsListBox.Name = "importsListBox";
        importsListBox.ScrollY = 0;
        importsListBox.SelectedIndex = -1;
        importsListBox.SelectedValue = null;
        importsListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.Single;
        importsListBox.ShowCheckBoxes = false;
        importsListBox.ShowEmptyGroups = true;
        importsListBox.Size = new System.Drawing.Size(99, 21);
        importsListBox.TabIndex = 6;
        importsListBox.UseDefaultTheme = true;
        importsListBox.UseDifferentStyleForUnfocusedSelection = true;
        importsListBox.ValueMember = null;
        // 
        // templateOptionsTabPage
        // 
        templateOptionsTabPage.Controls.Add(templateSettingsControl);
        templateOptionsTabPage.Location = new System.Drawing.Point(4, 34);
        templateOptionsTabPage.Name = "templateOptionsTabPage";
        templateOptionsTabPage.Padding = new Padding(3);
        templateOptionsTabPage.Size = new System.Drawing.Size(192, 62);
        templateOptionsTabPage.TabIndex = 2;
        templateOptionsTabPage.Text = "##TemplateOptions";
        templateOptionsTabPage.UseVisualStyleBackColor = true;
        // 
        // templateSettingsControl
        // 
        templateSettingsControl.Dock = DockStyle.Fill;
        templateSettingsControl.Location = new System.Drawing.Point(3, 3);
        templateSettingsControl.Name = "templateSettingsControl";
        templateSettingsControl.Size = new System.Drawing.Size(186, 56);
        templateSettingsControl.TabIndex = 0;
        // 
        // SettingsForm
        // 
        AcceptButton = generateButton;
        AutoScaleMode = AutoScaleMode.None;
        CancelButton = cancelButton;
        ClientSize = new System.Drawing.Size(613, 433);
        Controls.Add(mainSplitContainer);
        Controls.Add(cancelButton);
        Controls.Add(generateButton);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "SettingsForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Source Code Generating";
        Load += new EventHandler(SettingForm_Load);
        groupBox.ResumeLayout(false);
        mainTabControl.ResumeLayout(false);
        generalTabPage.ResumeLayout(false);
        generalTabPage.PerformLayout();
        importsTabPage.ResumeLayout(false);
        templateOptionsTabPage.ResumeLayout(false);
        ResumeLayout(false);
    }
}
}
