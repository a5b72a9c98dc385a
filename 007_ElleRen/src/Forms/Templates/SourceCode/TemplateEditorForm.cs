/*
 * Hosts an editor for one code-generation template file, with a raw source tab, a structured
 * element tab and a settings tab, plus a command palette tree and a live preview pane. The
 * constructor loads the template text into both editors and copies the item's settings into the
 * controls. Switching tabs takes the content from the tab being left, rebuilds the other editor
 * from it and re-evaluates the preview. The preview runs against either a generated example
 * project or elements the user picked from the open project. Saving writes the text, copies the
 * settings back to the TemplateFileItem and raises TemplateSaved, and closing with changes asks
 * for confirmation first.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Xml.Linq;
using GarreTix.Common.Lists;
using GarreTix.Common.Utils;
using GarreTix.Controls;
using GarreTix.Controls.FastTree;
using GarreTix.Controls.CommonDialogs;
using GarreTix.Controls.ThemedControls;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Localization;
using GarreTix.Controls.BetterToolbars.Toolbar;
using ElleRen.Core;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Filters;
using ElleRen.Core.Generation.Templates;
using ElleRen.Core.Generation.Templates.Settings;
using ElleRen.Core.Generation.TemplateEvaluating.Commands;
using CommandTemplateElement = ElleRen.Controls.TemplateEditor.Elements.CommandTemplateElement;
using ConditionTemplateElement = ElleRen.Controls.TemplateEditor.Elements.ConditionTemplateElement;
using ExpressionTemplateElement = ElleRen.Controls.TemplateEditor.Elements.ExpressionTemplateElement;
using TemplateElement = ElleRen.Controls.TemplateEditor.Elements.TemplateElement;
using TextTemplateElement = ElleRen.Controls.TemplateEditor.Elements.TextTemplateElement;
using CycleTemplateElement = ElleRen.Controls.TemplateEditor.Elements.CycleTemplateElement;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using ElleRen.Forms.Templates.SourceCode.Editing;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using ElleRen.Types;
using ElleRen.Core.DiagramItems.UmlObjects;
using Orientation = System.Windows.Forms.Orientation;

namespace ElleRen.Forms.Templates.SourceCode
{
    using Resources = ElleRen.Resources.Properties.Resources;

    /// <summary>
    /// A MainFormChild docked inside MainForm; GetThumbnail and MaintainAspectRatio supply the
    /// IThumbnailForm picture used when switching tabs.
    /// </summary>
    public class TemplateEditorForm : MainFormChild, Controls.TabSwitch.IThumbnailForm
    {
        private BetterToolbar mainToolbar;
        private Item saveButton;
        private BetterToolbar previewToolbar;
        private Item refreshPreviewButton;
        private Item chooseContextButton;

        /// <summary>
        /// Captured from Text on the first OnLoad only, so later loads keep appending the item name
        /// to the same base title rather than to an already decorated one.
        /// </summary>
        string mainTitle;
        GarreTixPath templateFileName;
        /// <summary>
        /// The file that LoadTemplate reads and SaveTemplate writes; templateFileName is only
        /// stored and exposed through its property.
        /// </summary>
        GarreTixPath templateItemFileName;
        TemplateFileItem templateFileItem;
        /// <summary>
        /// Working copy of the item's filter, replaced by the filter dialog and written back to the
        /// item only in SaveTemplate; WasChanged compares it to the item's filter with !=.
        /// </summary>
        Filter templateFilter;
        /// <summary>
        /// The tab that was selected before the latest switch, so tabControl_SelectedIndexChanged
        /// knows which editor holds the newest content.
        /// </summary>
        TabPage previousTab;
        /// <summary>
        /// Static, so one thumbnail image is shared by every open editor form after the first
        /// GetThumbnail call.
        /// </summary>
        static Image myIcon;

        private TabControl tabControl;
        private TabPage contentTabPage;
        private TabPage settingsTabPage;
        private ElleRen.Controls.TemplateEditor.TemplateEditor templateEditor;
        private TabPage sourceTabPage;
        private GarreTix.Controls.FastTree.FastTree commandTree;
        private SplitContainer splitContainer;
        private GroupBox commandGroupBox;
        private SplitContainer splitContainer1;
        private GroupBox previewGroupBox;
        private ThemedTextBox previewTextBox;
        private ThemedTextBox defaultTypeTextBox;
        private Label defaultTypeLabel;
        private Button setFilterButton;
        private ThemedComboBox nameAdjustmentsComboBox;
        private ThemedTextBox outputNameTextBox;
        private Label outputNameLabel;
        private Label filterLabel;
        private Label nameAdjustmentLabel;
        private ThemedComboBox templateTypeComboBox;
        private Label templateTypeLabel;
        private TemplateCodeEditor templateCodeEditor;

        private IContainer components = null;

        public GarreTixPath TemplateFileName
        {
            get { return templateFileName; }
        }

        public GarreTixPath TemplateItemFileName
        {
            get { return templateItemFileName; }
        }

        public TemplateFileItem TemplateFileItem
        {
            get { return templateFileItem; }
        }

        /// <summary>
        /// Order matters: controls must exist before anything touches them, the icon list must be
        /// set before palette nodes use its keys, and the combo boxes must hold their items before
        /// LoadTemplate selects values in them.
        /// </summary>
        public TemplateEditorForm(MainForm mainForm, GarreTixPath templateFileName,
                                  GarreTixPath templateItemFileName, TemplateFileItem templateFileItem) : base(mainForm)
        {
            InitializeComponent();

            this.templateFileName = templateFileName;
            this.templateItemFileName = templateItemFileName;
            this.templateFileItem = templateFileItem;
            // templateFileItem is dereferenced here, so a null item throws during construction.
            this.templateFilter = templateFileItem.Filter;

            InitializeIcons();
            InitializeToolbar();
            BindNameAdjustmentTypes();
            BindTemplateTypes();
            LoadStatements();
            LoadTemplate();
            // tabControl starts on index 0, the source tab, so the first switch reparses the
            // source text.
            previousTab = tabControl.SelectedTab;
        }

        /// <summary>
        /// Builds two toolbars sharing one renderer and localizer: the main one docked at the top
        /// of the form with Save, and a preview one docked at the top of the preview group box,
        /// above the read-only preview text.
        /// </summary>
        private void InitializeToolbar()
        {
            var localizer = Localizer.Instance.GetLocalizer(this);

            mainToolbar = new BetterToolbar();
            mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            mainToolbar.Localizer = localizer;
            mainToolbar.AutoHeight = true;
            mainToolbar.Dock = DockStyle.Top;
            mainToolbar.Visible = true;
            Controls.Add(mainToolbar);

            saveButton = mainToolbar.AddButton("Save", SvgIcon.FromBytes(Resources.Save1), saveButton_Click, true);

            previewToolbar = new BetterToolbar();
            previewToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            previewToolbar.Localizer = localizer;
            previewToolbar.AutoHeight = true;
            previewToolbar.Dock = DockStyle.Top;
            previewToolbar.Visible = true;
            this.previewGroupBox.Controls.Add(previewToolbar);

            refreshPreviewButton = previewToolbar.AddButton("RefreshPreview", SvgIcon.FromBytes(Resources.RefreshWide), updatePreviewButton_Click, true);
            previewToolbar.AddSeparator();
            chooseContextButton = previewToolbar.AddButton("ChooseContext", chooseContextButton_Click);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (mainTitle == null)
                mainTitle = Text;

            // For an item named "Model" whose template is named "CSharp" under a base title
            // "Editor", the title becomes "Model (CSharp) - Editor".
            Text = TemplateFileItem.Name + " (" + TemplateFileItem.Template.Name + ") - " + mainTitle;
        }

        /// <summary>
        /// Each ObjectComboItem pairs display text with the enum value; SaveTemplate and WasChanged
        /// cast ObjectItem back to the enum, so items must hold values of that type.
        /// </summary>
        private void BindTemplateTypes()
        {
            templateTypeComboBox.AddItem(new ObjectComboItem("Diagram", TemplateFileType.Diagram));
            templateTypeComboBox.AddItem(new ObjectComboItem("Element", TemplateFileType.Element));            
        }

        private void BindNameAdjustmentTypes()
        {
            nameAdjustmentsComboBox.AddItem(new ObjectComboItem("None", NameAdjustmentType.None));
            nameAdjustmentsComboBox.AddItem(new ObjectComboItem("Camel Case", NameAdjustmentType.CamelCase));
            nameAdjustmentsComboBox.AddItem(new ObjectComboItem("Remove Spaces", NameAdjustmentType.RemoveSpaces));
            nameAdjustmentsComboBox.AddItem(new ObjectComboItem("Add Underscores", NameAdjustmentType.AddUnderscores));
        }

        private void InitializeIcons()
        {
            AnyImageList imageList = new AnyImageList();
            imageList.AddImage("Group", SvgIcon.FromBytes(Resources.Folder1));
            imageList.AddImage("Command1", Resources.Command1);
            imageList.AddImage("Command2", Resources.Command2);

            commandTree.ImageList = imageList;
        }

        /// <summary>
        /// Fills the command palette: a Template Text node first, then one node per command group
        /// with its commands below. Each leaf's Tag holds a prototype TemplateElement that
        /// CommandTree_NodeDoubleClick clones.
        /// </summary>
        private void LoadStatements()
        {
            FastTreeNode textNode = new FastTreeNode();
            textNode.Name = "TemplateText";
            textNode.Text = "Template Text";
            textNode.Tag = CreateStatement("Template Text", "text");
            textNode.ImageKey = "Command";
            commandTree.AddNode(textNode);

            foreach (TemplateCommandGroup commandGroup in TemplateCommandCatalog.Default.CommandGroups)
            {
                // Groups whose type is "%" are left out of the palette.
                if (commandGroup.Type != "%")
                {
                    FastTreeNode commandGroupTreeNode = new FastTreeNode();
                    commandGroupTreeNode.Name = commandGroup.Type;
                    commandGroupTreeNode.Text = commandGroup.Type;
                    commandGroupTreeNode.Tag = commandGroupTreeNode;
                    commandGroupTreeNode.ImageKey = "Group";

                    commandTree.AddNode(commandGroupTreeNode);

                    foreach (TemplateCommand command in commandGroup.Commands)
                    {
                        FastTreeNode commandTreeNode = new FastTreeNode();
                        commandTreeNode.Name = command.Name;
                        commandTreeNode.Text = command.Name;
                        commandTreeNode.Tag = CreateStatement(CreateDefinition(command), GetStatementType(command));
                        // Commands in a group with a blank type get the Command1 icon; all others
                        // get Command2.
                        if (string.IsNullOrWhiteSpace(commandGroup.Type))
                            commandTreeNode.ImageKey = "Command1";
                        else
                            commandTreeNode.ImageKey = "Command2";

                        commandGroupTreeNode.AddNode(commandTreeNode);

                        // Adds a child node for the loop variable only when the command names a
                        // default iteration variable and returns an array or an Enumeration; that
                        // child inserts a plain command element holding just the variable name.
                        if (!string.IsNullOrWhiteSpace(command.IterationDefaultVariableName) &&
                            (command.ReturnTypeIsArray || command.ReturnType == BuiltInTypes.Enumeration))
                        {
                            FastTreeNode variableNode = new FastTreeNode();
                            variableNode.Name = command.IterationDefaultVariableName;
                            variableNode.Text = command.IterationDefaultVariableName;
                            variableNode.Tag = CreateStatement(command.IterationDefaultVariableName, "command");
                            variableNode.ImageKey = "Command2";
                            commandTreeNode.AddNode(variableNode);
                        }
                    }
                }
            }
            // Called once after every node is added.
            commandTree.UpdateContent();
        }

        /// <summary>
        /// Builds the text a palette command inserts: a command "Foo" with parameters a and b gives
        /// "Foo(a, b)", one with no parameters gives just "Foo", and "ForEach:" drops its name so a
        /// parameter x gives "(x)".
        /// </summary>
        private string CreateDefinition(TemplateCommand command)
        {
            StringBuilder result = new StringBuilder();
            if (command.Name != "ForEach:")
                result.Append(command.Name);

            if (command.Parameters.Count > 0)
            {
                result.Append("(");
                result.Append(string.Join(", ", command.Parameters.Select(x => x.Name)));
                result.Append(")");
            }

            return result.ToString();
        }

        /// <summary>
        /// The return-type test runs first, so a command returning an array or Enumeration becomes
        /// "foreach" whatever its name. The returned strings must match the cases in
        /// CreateStatement.
        /// </summary>
        private string GetStatementType(TemplateCommand command)
        {
            if (command.ReturnTypeIsArray || command.ReturnType == BuiltInTypes.Enumeration)
                return "foreach";
            else if (command.Name == "If:" || command.Name == "IfNot:")
                return "conditional";
            else if (command.Name == "ForEach:")
                return "foreach";
            else if (command.Name == "Set:")
                return "expression";
            else
                return "command";
        }

        /// <summary>
        /// Recursively builds a tree node from XML: "group" elements become folder nodes named by
        /// their name attribute, and "statement" elements become leaves whose Tag is built from
        /// their value and type attributes. Any other element name yields null, and then its
        /// children are not visited.
        /// </summary>
        private FastTreeNode CreateNode(XElement elem)
        {
            FastTreeNode resultNode = null;
            if (elem.Name == "group")
            {
                resultNode = new FastTreeNode();
                string nodeName = XmlUtils.GetValue(elem.Attribute("name"));
                resultNode.Name = nodeName;
                resultNode.Text = nodeName;
                resultNode.ImageKey = "Group";
            }
            else if (elem.Name == "statement")
            {
                resultNode = new FastTreeNode();
                string nodeName = XmlUtils.GetValue(elem.Attribute("name"));

                string nodeValue = XmlUtils.GetValue(elem.Attribute("value"));
                string statementType = XmlUtils.GetValue(elem.Attribute("type"));

                resultNode.Name = nodeName;
                resultNode.Text = nodeName;
                resultNode.Tag = CreateStatement(nodeValue, statementType);
                resultNode.ImageKey = "Command";
            }

            if (resultNode != null && elem.Elements().Any())
            {
                foreach (XElement el in elem.Elements())
                {
                    FastTreeNode newNode = CreateNode(el);
                    resultNode.AddNode(newNode);
                }
            }
            return resultNode;
        }

        /// <summary>
        /// Maps a statement type string to a new prototype element. An unknown type returns null,
        /// and a node with a null Tag is ignored on double-click because the type test there fails.
        /// </summary>
        private TemplateElement CreateStatement(string value, string type)
        {
            switch (type)
            {
                case "foreach":
                    return CycleTemplateElement.GetForEachTemplateElement(value);
                case "command":
                    return new CommandTemplateElement(value);
                case "text":
                    return new TextTemplateElement(value);
                case "conditional":
                    return new ConditionTemplateElement(value);
                case "expression":
                    return new ExpressionTemplateElement(value, "");
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reads the file twice: as raw text for the source editor, and parsed into a TemplateFile
        /// for the element editor and the first preview.
        /// </summary>
        private void LoadTemplate()
        {
            string text = ApplicationProfile.Default.LoadTextFile(templateItemFileName, true);
            templateCodeEditor.TemplateText = text;

            TemplateFile templateFile = TemplateFile.LoadFromFile(templateItemFileName);
            TemplateControlLoader loader = new TemplateControlLoader(templateFile);
            templateEditor.Elements = loader.Load();

            defaultTypeTextBox.Text = templateFileItem.Settings.DefaultType;
            nameAdjustmentsComboBox.SetSelectedObjectItemValue(templateFileItem.Settings.NameAdjustmentType);
            outputNameTextBox.Text = templateFileItem.OutputName;
            templateTypeComboBox.SetSelectedObjectItemValue(templateFileItem.Type);

            UpdatePreview(templateFile);
        }

        /// <summary>
        /// With no picked context, processes the template against a fresh example project and its
        /// first element. Otherwise each picked element is processed against MainForm.Project, and
        /// each result is appended as its own line.
        /// </summary>
        private void UpdatePreview(TemplateFile file)
        {
            try
            {
                if (contextElements == null || contextElements.Count == 0)
                {
                    Project project = GetExampleProject();
                    TemplateFileProcessor processor = new(file);
                    // GetExampleProject adds exactly one element, ExampleClass, so that class is
                    // the preview context.
                    string result = processor.Process(project, project.Elements.First());
                    previewTextBox.Text = result;
                }
                else
                {
                    Project loadedProject = MainForm.Project;
                    TemplateFileProcessor processor = new(file);
                    var sb = new StringBuilder();

                    foreach (var el in contextElements)
                    {
                        string result = processor.Process(loadedProject, el);
                        sb.AppendLine(result);
                    }

                    previewTextBox.Text = sb.ToString();
                }
            }
            catch (TimeoutException)
            {
                Localizer.Instance.ShowLocalizedMessageBox("SourceCodeTemplateEvaluationTimeOut", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception)
            {
                previewTextBox.Text = "An error occured during evaluation of script.";
            }
        }

        /// <summary>
        /// Builds a throwaway project, new on each call: one folder, one class diagram and one
        /// class. The class has Integer, Boolean, Double and String attributes and operations
        /// across the private, protected, package and public visibilities, and Operation1 has a
        /// null return type.
        /// </summary>
        private Project GetExampleProject()
        {
            Project project = new Project("Example", ApplicationProfile.Default.DefaultCommonDataRepository);
            Folder folder = new Folder(project);
            project.AddFolder(folder);

            UmlClassDiagram diagram = new UmlClassDiagram(folder);
            folder.AddDiagram(diagram);

            UmlClass umlClass = new UmlClass(project, "ExampleClass");
            umlClass.AddAttribute(new AttributeField("Attribute1", project.TypeManager.GetTypeByName("Integer", true), VisibilityType.Private));
            umlClass.AddAttribute(new AttributeField("Attribute2", project.TypeManager.GetTypeByName("Boolean", true), VisibilityType.Protected));
            umlClass.AddAttribute(new AttributeField("Attribute3", project.TypeManager.GetTypeByName("Double", true), VisibilityType.Package));
            umlClass.AddAttribute(new AttributeField("Attribute4", project.TypeManager.GetTypeByName("String", true), VisibilityType.Public));

            umlClass.AddOperation(new OperationField("Operation1", null, VisibilityType.Private));
            umlClass.AddOperation(new OperationField("Operation2", project.TypeManager.GetTypeByName("Boolean", true), VisibilityType.Protected));
            umlClass.AddOperation(new OperationField("Operation3", project.TypeManager.GetTypeByName("Double", true), VisibilityType.Package));
            umlClass.AddOperation(new OperationField("Operation4", project.TypeManager.GetTypeByName("String", true), VisibilityType.Public));
            project.AddElement(umlClass);
            // The class is registered on the project and also placed on the diagram as a diagram
            // element.
            diagram.AddElement(umlClass.CreateDiagramElement());

            return project;
        }

        /// <summary>
        /// Writes the text first; if that throws UnauthorizedAccessException, none of the settings
        /// below are copied and WasChanged stays true, so closing still prompts.
        /// </summary>
        private void SaveTemplate()
        {
            try
            {
                ApplicationProfile.Default.SaveTextFile(templateItemFileName, templateCodeEditor.TemplateText);
                // The casts assume each combo box has a selected ObjectComboItem holding the
                // matching enum.
                templateFileItem.Type = (TemplateFileType)((ObjectComboItem)templateTypeComboBox.SelectedValue).ObjectItem;
                templateFileItem.OutputName = outputNameTextBox.Text;
                templateFileItem.Filter = templateFilter;
                templateFileItem.Settings.DefaultType = defaultTypeTextBox.Text;
                templateFileItem.Settings.NameAdjustmentType = (NameAdjustmentType)((ObjectComboItem)nameAdjustmentsComboBox.SelectedValue).ObjectItem;
                // Clears the source editor's dirty flag so that, after a save, WasChanged only
                // reacts to new edits.
                templateCodeEditor.WasChanged = false;
            }
            catch (UnauthorizedAccessException uaex)
            {
                // System templates get a fixed message; other templates include the exception
                // text.
                if (templateFileItem.Template.IsSystemTemplate)
                {
                    Localizer.Instance.ShowLocalizedMessageBox("SaveSystemTemplateUnauthorizedAccess", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    Localizer.Instance.ShowLocalizedMessageBox("SaveTemplateFileUnauthorizedAccess", uaex.Message, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void commandTree_NodeClick(object sender, NodeClickEventArgs e)
        {
        }

        private void TemplateEditorForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Takes content from the tab being left. Leaving Source reparses its text into the element
        /// editor, leaving Template regenerates the source text from the elements, and leaving
        /// Settings changes nothing. previousTab is updated last so the next switch sees this tab.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (previousTab == sourceTabPage)
            {
                UpdatePreview(templateCodeEditor.TemplateText);
            }
            else if (previousTab == contentTabPage)
            {
                templateCodeEditor.TemplateText = templateEditor.GetSourceCode();
                UpdatePreview(templateCodeEditor.TemplateText);
            }
            previousTab = tabControl.SelectedTab;
        }

        /// <summary>
        /// Parses templateCodeEditor.TemplateText, replaces the element editor's contents with the
        /// parsed elements, then evaluates the preview, so both editors end up showing the same
        /// template.
        /// </summary>
        private void UpdatePreview(string templateText)
        {
            TemplateFile templateFile = TemplateFile.LoadFromString(templateCodeEditor.TemplateText);
            TemplateControlLoader loader = new TemplateControlLoader(templateFile);
            templateEditor.Elements = loader.Load();

            UpdatePreview(templateFile);
        }

        private void commandTree_AfterSelect(object sender, NodeEventArgs e)
        {
        }

        /// <summary>
        /// The element tab receives the element object itself, and the source tab receives its
        /// generated source text at the caret. On the settings tab nothing is inserted.
        /// </summary>
        private void InsertCommandIntoActiveEditor(TemplateElement element)
        {
            if (tabControl.SelectedTab == contentTabPage)
            {
                templateEditor.AddElement(element);
            }
            else if (tabControl.SelectedTab == sourceTabPage)
            {
                templateCodeEditor.InsertText(element.GetSourceCode());
            }
        }

        /// <summary>
        /// Wraps the current filter in an unnamed CustomFilter for the dialog. Only OK replaces
        /// templateFilter, and the item keeps its old filter until SaveTemplate.
        /// </summary>
        private void setFilterButton_Click(object sender, EventArgs e)
        {
            using (AdvancedFiltering.FilterDefinitionForm ufrm = new(null))
            {
                ufrm.Owner = ParentForm;
                ufrm.IsEmbeddedFilter = true;
                ufrm.Filter = new CustomFilter("") { Filter = templateFilter };
                ufrm.ShowDialog();
                if (ufrm.DialogResult == DialogResult.OK)
                {
                    templateFilter = ufrm.Filter.Filter;
                }
            }
        }

        /// <summary>
        /// Asks only when the form is not already closed and WasChanged reports a difference;
        /// answering No cancels the close, and Yes closes without saving.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            if (!WasClosed && WasChanged())
            {
                var results = Localizer.Instance.ShowLocalizedMessageBox("SourceCodeTemplateCloseConfirm", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (results == DialogResult.No)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Compares output name, filter, default type, name adjustment and the source editor's
        /// dirty flag against the item, returning at the first difference.
        /// </summary>
        private bool WasChanged()
        {
            if (templateFileItem.OutputName != outputNameTextBox.Text)
                return true;

            if (templateFileItem.Filter != templateFilter)
                return true;

            if (templateFileItem.Settings.DefaultType != defaultTypeTextBox.Text)
                return true;

            if (templateFileItem.Settings.NameAdjustmentType != (NameAdjustmentType)((ObjectComboItem)nameAdjustmentsComboBox.SelectedValue).ObjectItem)
                return true;

            if (templateCodeEditor.WasChanged)
                return true;

            return false;
        }

        public override string LocalizedFormName => "SourceCodeTemplateEditor";

        /// <summary>
        /// TemplateSaved is raised after SaveTemplate returns, including when it showed an
        /// access-denied message instead of saving.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            SaveTemplate();
            OnTemplateSaved(EventArgs.Empty);
        }

        private void updatePreviewButton_Click(object sender, EventArgs e)
        {
            UpdatePreview(templateCodeEditor.TemplateText);
        }

        /// <summary>
        /// Clones the node's prototype so the palette Tag never changes. A text prototype first
        /// asks for the text, and a null result from the input box inserts nothing.
        /// </summary>
        private void CommandTree_NodeDoubleClick(object sender, NodeClickEventArgs e)
        {
            if (e.Node != null)
            {
                if (e.Node.Tag is TemplateElement templateElem)
                {
                    if (templateElem is TextTemplateElement)
                    {
                        string? textValue = InputForm.ShowLocalizedInputBox(this, "InputTextTitle", "InputTextMessage");
                        if (textValue != null)
                        {
                            TextTemplateElement newTextElement = templateElem.Clone() as TextTemplateElement;
                            newTextElement.Text = textValue;
                            InsertCommandIntoActiveEditor(newTextElement);
                        }
                    }
                    else
                    {
                        InsertCommandIntoActiveEditor(templateElem.Clone());
                    }
                }
            }
        }

        public event TemplateEditorForm.SavedEventHandler TemplateSaved;

        protected virtual void OnTemplateSaved(EventArgs e)
        {
            TemplateSaved?.Invoke(this, e);
        }

        /// <summary>
        /// Starts empty so the preview uses the example project until the user picks elements; each
        /// OK in the picker replaces the whole list.
        /// </summary>
        private List<IConcreteDiagramElement> contextElements = new();

        public delegate void SavedEventHandler(object? sender, EventArgs e);

        /// <summary>
        /// The first call renders the large icon with this form and caches it in the static field
        /// for all later calls.
        /// </summary>
        public Image GetThumbnail()
        {
            if (myIcon == null)
                myIcon = SvgIcon.FromBytes(Resources.DocumentationTemplate).GetLargeIcon(this);
            return myIcon;
        }

        public bool MaintainAspectRatio()
        {
            return true;
        }

        /// <summary>
        /// Picks context elements from the open project and re-evaluates the preview at once;
        /// cancelling keeps the previous selection.
        /// </summary>
        private void chooseContextButton_Click(object sender, EventArgs e)
        {
            using (Dialogs.Pickers.MultipleElementsPickerForm dialog = new(this.MainForm.Project))
            {
                dialog.Owner = this.ParentForm;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    contextElements = dialog.SelectedElements.ToList();
                    UpdatePreview(templateCodeEditor.TemplateText);
                }
            }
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
        /// Layout: an outer split holds an inner horizontal split on the left (tabs above, preview
        /// below) and the command palette on the right. Both splits fix Panel2, so resizing the
        /// form grows the editing tabs.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new TabControl();
            this.sourceTabPage = new TabPage();
            this.templateCodeEditor = new TemplateCodeEditor();
            this.contentTabPage = new TabPage();
            this.templateEditor = new ElleRen.Controls.TemplateEditor.TemplateEditor();
            this.settingsTabPage = new TabPage();
            this.templateTypeComboBox = new ThemedComboBox();
            this.templateTypeLabel = new Label();
            this.filterLabel = new Label();
            this.defaultTypeTextBox = new ThemedTextBox();
            this.defaultTypeLabel = new Label();
            this.setFilterButton = new Button();
            this.nameAdjustmentsComboBox = new ThemedComboBox();
            this.outputNameTextBox = new ThemedTextBox();
            this.nameAdjustmentLabel = new Label();
            this.outputNameLabel = new Label();
            this.splitContainer = new SplitContainer();
            this.splitContainer1 = new SplitContainer();
            this.previewGroupBox = new GroupBox();
            this.previewTextBox = new ThemedTextBox();
            this.commandGroupBox = new GroupBox();
            this.commandTree = new GarreTix.Controls.FastTree.FastTree();
            this.tabControl.SuspendLayout();
            this.sourceTabPage.SuspendLayout();
            this.contentTabPage.SuspendLayout();
            this.settingsTabPage.SuspendLayout();
            ((ISupportInitialize)this.splitContainer).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((ISupportInitialize)this.splitContainer1).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.previewGroupBox.SuspendLayout();
            this.commandGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.sourceTabPage);
            this.tabControl.Controls.Add(this.contentTabPage);
            this.tabControl.Controls.Add(this.settingsTabPage);
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Location = new Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new Size(486, 307);
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // sourceTabPage
            // 
            this.sourceTabPage.Controls.Add(this.templateCodeEditor);
            this.sourceTabPage.Location = new Point(4, 22);
            this.sourceTabPage.Name = "sourceTabPage";
            this.sourceTabPage.Padding = new Padding(3);
            this.sourceTabPage.Size = new Size(478, 281);
            this.sourceTabPage.TabIndex = 2;
            this.sourceTabPage.Text = "##SourceCode";
            this.sourceTabPage.UseVisualStyleBackColor = true;
            // 
            // templateCodeEditor
            // 
            this.templateCodeEditor.AutoCompleteEnabled = true;
            this.templateCodeEditor.Dock = DockStyle.Fill;
            this.templateCodeEditor.Location = new Point(3, 3);
            this.templateCodeEditor.Name = "templateCodeEditor";
            this.templateCodeEditor.Size = new Size(472, 275);
            this.templateCodeEditor.TabIndex = 0;
            this.templateCodeEditor.TemplateText = "\r\n";
            this.templateCodeEditor.WasChanged = false;
            // 
            // contentTabPage
            // 
            this.contentTabPage.Controls.Add(this.templateEditor);
            this.contentTabPage.Location = new Point(4, 22);
            this.contentTabPage.Name = "contentTabPage";
            this.contentTabPage.Padding = new Padding(3);
            this.contentTabPage.Size = new Size(478, 281);
            this.contentTabPage.TabIndex = 0;
            this.contentTabPage.Text = "##Template";
            this.contentTabPage.UseVisualStyleBackColor = true;
            // 
            // templateEditor
            // 
            this.templateEditor.Dock = DockStyle.Fill;
            this.templateEditor.Location = new Point(3, 3);
            this.templateEditor.Name = "templateEditor";
            this.templateEditor.SelectedAfter = false;
            this.templateEditor.SelectedElement = null;
            this.templateEditor.Size = new Size(472, 275);
            this.templateEditor.TabIndex = 0;
            // 
            // settingsTabPage
            // 
            this.settingsTabPage.Controls.Add(this.templateTypeComboBox);
            this.settingsTabPage.Controls.Add(this.templateTypeLabel);
            this.settingsTabPage.Controls.Add(this.filterLabel);
            this.settingsTabPage.Controls.Add(this.defaultTypeTextBox);
            this.settingsTabPage.Controls.Add(this.defaultTypeLabel);
            this.settingsTabPage.Controls.Add(this.setFilterButton);
            this.settingsTabPage.Controls.Add(this.nameAdjustmentsComboBox);
            this.settingsTabPage.Controls.Add(this.outputNameTextBox);
            this.settingsTabPage.Controls.Add(this.nameAdjustmentLabel);
            this.settingsTabPage.Controls.Add(this.outputNameLabel);
            this.settingsTabPage.Location = new Point(4, 22);
            this.settingsTabPage.Name = "settingsTabPage";
            this.settingsTabPage.Padding = new Padding(3);
            this.settingsTabPage.Size = new Size(478, 281);
            this.settingsTabPage.TabIndex = 1;
            this.settingsTabPage.Text = "##Settings";
            this.settingsTabPage.UseVisualStyleBackColor = true;
            // 
            // templateTypeComboBox
            // 
            this.templateTypeComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.templateTypeComboBox.DropDownKind = ComboBoxKind.DropDownList;
            this.templateTypeComboBox.Location = new Point(121, 6);
            this.templateTypeComboBox.Name = "templateTypeComboBox";
            this.templateTypeComboBox.Size = new Size(351, 21);
            this.templateTypeComboBox.TabIndex = 0;
            // 
            // templateTypeLabel
            // 
            this.templateTypeLabel.AutoSize = true;
            this.templateTypeLabel.Location = new Point(6, 9);
            this.templateTypeLabel.Name = "templateTypeLabel";
            this.templateTypeLabel.Size = new Size(89, 13);
            this.templateTypeLabel.TabIndex = 7;
            this.templateTypeLabel.Text = "##TemplateType";
            // 
            // filterLabel
            // 
            this.filterLabel.AutoSize = true;
            this.filterLabel.Location = new Point(6, 115);
            this.filterLabel.Name = "filterLabel";
            this.filterLabel.Size = new Size(43, 13);
            this.filterLabel.TabIndex = 6;
            this.filterLabel.Text = "##Filter";
            // 
            // defaultTypeTextBox
            // 
            this.defaultTypeTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.defaultTypeTextBox.Location = new Point(121, 86);
            this.defaultTypeTextBox.Name = "defaultTypeTextBox";
            this.defaultTypeTextBox.Size = new Size(351, 20);
            this.defaultTypeTextBox.TabIndex = 3;
            // 
            // defaultTypeLabel
            // 
            this.defaultTypeLabel.AutoSize = true;
            this.defaultTypeLabel.Location = new Point(6, 89);
            this.defaultTypeLabel.Name = "defaultTypeLabel";
            this.defaultTypeLabel.Size = new Size(79, 13);
            this.defaultTypeLabel.TabIndex = 4;
            this.defaultTypeLabel.Text = "##DefaultType";
            // 
            // setFilterButton
            // 
            this.setFilterButton.Location = new Point(121, 112);
            this.setFilterButton.Name = "setFilterButton";
            this.setFilterButton.Size = new Size(150, 23);
            this.setFilterButton.TabIndex = 4;
            this.setFilterButton.Text = "##SetFilter";
            this.setFilterButton.UseVisualStyleBackColor = true;
            this.setFilterButton.Click += new EventHandler(this.setFilterButton_Click);
            // 
            // nameAdjustmentsComboBox
            // 
            this.nameAdjustmentsComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.nameAdjustmentsComboBox.DropDownKind = ComboBoxKind.DropDownList;
            this.nameAdjustmentsComboBox.Location = new Point(121, 59);
            this.nameAdjustmentsComboBox.Name = "nameAdjustmentsComboBox";
            this.nameAdjustmentsComboBox.Size = new Size(351, 21);
            this.nameAdjustmentsComboBox.TabIndex = 2;
            // 
            // outputNameTextBox
            // 
            this.outputNameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.outputNameTextBox.Location = new Point(121, 33);
            this.outputNameTextBox.Name = "outputNameTextBox";
            this.outputNameTextBox.Size = new Size(351, 20);
            this.outputNameTextBox.TabIndex = 1;
            // 
            // nameAdjustmentLabel
            // 
            this.nameAdjustmentLabel.AutoSize = true;
            this.nameAdjustmentLabel.Location = new Point(6, 62);
            this.nameAdjustmentLabel.Name = "nameAdjustmentLabel";
            this.nameAdjustmentLabel.Size = new Size(101, 13);
            this.nameAdjustmentLabel.TabIndex = 0;
            this.nameAdjustmentLabel.Text = "##NameAdjustment";
            // 
            // outputNameLabel
            // 
            this.outputNameLabel.AutoSize = true;
            this.outputNameLabel.Location = new Point(6, 36);
            this.outputNameLabel.Name = "outputNameLabel";
            this.outputNameLabel.Size = new Size(81, 13);
            this.outputNameLabel.TabIndex = 0;
            this.outputNameLabel.Text = "##OutputName";
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.FixedPanel = FixedPanel.Panel2;
            this.splitContainer.Location = new Point(0, 25);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.splitContainer1);
            this.splitContainer.Panel2.Controls.Add(this.commandGroupBox);
            this.splitContainer.Size = new Size(684, 507);
            this.splitContainer.SplitterDistance = 486;
            this.splitContainer.TabIndex = 4;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel2;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.tabControl);
            this.splitContainer1.Panel2.Controls.Add(this.previewGroupBox);
            this.splitContainer1.Size = new Size(486, 507);
            this.splitContainer1.SplitterDistance = 307;
            this.splitContainer1.TabIndex = 2;
            // 
            // previewGroupBox
            // 
            this.previewGroupBox.Controls.Add(this.previewTextBox);
            this.previewGroupBox.Dock = DockStyle.Fill;
            this.previewGroupBox.Location = new Point(0, 0);
            this.previewGroupBox.Name = "previewGroupBox";
            this.previewGroupBox.Size = new Size(486, 196);
            this.previewGroupBox.TabIndex = 0;
            this.previewGroupBox.TabStop = false;
            this.previewGroupBox.Text = "##Preview";
            // 
            // previewTextBox
            // 
            this.previewTextBox.Dock = DockStyle.Fill;
            this.previewTextBox.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.previewTextBox.Location = new Point(3, 41);
            this.previewTextBox.Multiline = true;
            this.previewTextBox.Name = "previewTextBox";
            this.previewTextBox.ReadOnly = true;
            this.previewTextBox.ScrollBars = ScrollBars.Vertical;
            this.previewTextBox.Size = new Size(480, 152);
            this.previewTextBox.TabIndex = 0;
            // 
            // commandGroupBox
            // 
            this.commandGroupBox.Controls.Add(this.commandTree);
            this.commandGroupBox.Dock = DockStyle.Fill;
            this.commandGroupBox.Location = new Point(0, 0);
            this.commandGroupBox.Name = "commandGroupBox";
            this.commandGroupBox.Size = new Size(194, 507);
            this.commandGroupBox.TabIndex = 4;
            this.commandGroupBox.TabStop = false;
            this.commandGroupBox.Text = "##Commands";
            // 
            // commandTree
            // 
            this.commandTree.AllowDragNode = true;
            this.commandTree.AllowDrop = true;
            this.commandTree.AllowMultipleNodesSelection = true;
            this.commandTree.AllowRename = false;
            this.commandTree.BackColor = SystemColors.Window;
            this.commandTree.DefaultNodeIcon = null;
            this.commandTree.Dock = DockStyle.Fill;
            this.commandTree.ForeColor = SystemColors.WindowText;
            this.commandTree.ImageList = null;
            this.commandTree.ItemHeight = 20;
            this.commandTree.LevelOffset = 20;
            this.commandTree.Location = new Point(3, 16);
            this.commandTree.Name = "commandTree";
            this.commandTree.SelectedNode = null;
            this.commandTree.ShowCheckboxes = false;
            this.commandTree.ShowSearchBox = true;
            this.commandTree.Size = new Size(188, 488);
            this.commandTree.TabIndex = 3;
            this.commandTree.NodeClick += this.commandTree_NodeClick;
            this.commandTree.NodeDoubleClick += this.CommandTree_NodeDoubleClick;
            this.commandTree.AfterSelect += this.commandTree_AfterSelect;
            // 
            // TemplateEditorForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.splitContainer);
            this.Name = "TemplateEditorForm";
            this.Size = new Size(684, 532);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.TemplateEditorForm_Load);
            this.tabControl.ResumeLayout(false);
            this.sourceTabPage.ResumeLayout(false);
            this.contentTabPage.ResumeLayout(false);
            this.settingsTabPage.ResumeLayout(false);
            this.settingsTabPage.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.splitContainer).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.splitContainer1).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.previewGroupBox.ResumeLayout(false);
            this.previewGroupBox.PerformLayout();
            this.commandGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
