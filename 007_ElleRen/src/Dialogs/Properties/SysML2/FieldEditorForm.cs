/*
 * Edits the properties of one SysML field in a tabbed dialog. The constructor takes the project
 * and field. OnLoad binds the field into the controls once. After that, control events call
 * NotifyChange so the base dialog can track pending changes. GetSaveCommand turns the current
 * control values into one combined command. GetState and SetState capture and restore the dialog's
 * contents, with extra value retrievers when the field is a usage field.
 */
namespace ElleRen.Dialogs.Properties.SysML2;

using Controls.Documentation;
using Core.ChangeTracking;
using Core.CommandProcessing;
using Core.Commands;
using Core.Commands.Renaming;
using Core.Commands.SysML2;
using Core.DiagramItems;
using Core.DiagramItems.Common;
using Core.DiagramItems.Fields;
using Core.DiagramItems.Stereotyping;
using Core.DiagramItems.SysML2.BuildingBlocks;
using Core.DiagramItems.SysML2.Fields;
using Core.Projecting;
using Core.Projecting.Stereotypes;
using GarreTix.Controls.Base;
using GarreTix.Controls.CustomTabControl;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ElleRen.Dialogs.Properties.ModelPart;
using ElleRen.Dialogs.Styles;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

public class FieldEditorForm : DialogForm, IRestorableDialog, IPropertiesDialog
{
    private AssociatedDiagramsControl associatedDiagramsControl;
    private TabControl mainTabControl;
    private TabPage generalTabPage;
    private ThemedTextBox nameTextBox;
    private Label nameLabel;
    private Button cancelButton;
    private Button okButton;
    private TabPage documentationTabPage;
    private MultiDocumentationControl multiDocumentationControl;
    private TabPage taggedValuesTabPage;
    private TaggedValuesControl taggedValuesControl;
    private ThemedTextBox customIDTextBox;
    private Label customIDLabel;
    private TabPage styleTabPage;
    private StylePicker stylePicker;
    private ElementPropertyPage elementPropertyPage;
    private Button chooseStereotypesButton;
    private StereotypeComboBox stereotypeComboBox;
    private Label stereotypesLabel;
    private ThemedTextBox hyperLinkTextBox;
    private Label hyperlinkUrlLabel;
    private Button browseButton;
    private TabPage associatedDiagramsTabPage;
    private Panel panel1;
    private ThemedComboBox visibilityComboBox;
    private Label visibilityLabel;

    /// <summary>
    /// Always true, which works together with the localization key below that supplies the
    /// close-confirmation text.
    /// </summary>
    public override bool AskOnCloseIfChanged
    {
        get
        {
            return true;
        }
    }

    public override string CloseConfirmationDialogLocalizationKey
    {
        get { return "CloseItemPropertiesDialog"; }
    }

    private Project project;
    /// <summary>
    /// Hidden serialization keeps the Windows Forms designer from writing this runtime-only value
    /// into InitializeComponent.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Project Project
    {
        get { return project; }
        set { project = value; }
    }

    private SysMLField field;
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SysMLField Field
    {
        get { return this.field; }
        set { this.field = value; }
    }

    /// <summary>
    /// One-shot flag, so the name box takes focus on its first paint only and not on every later
    /// repaint.
    /// </summary>
    private bool firstControlFocusSet = false;
    /// <summary>
    /// Guards BindData so OnLoad and SetState can both call it without refilling the controls and
    /// overwriting user edits or restored state.
    /// </summary>
    private bool isBound = false;
    private System.ComponentModel.IContainer components = null;

    public FieldEditorForm(Project project, SysMLField field)
    {
        // Must run first, because every following line touches controls that the designer code
        // creates.
        InitializeComponent();

        this.project = project;
        this.field = field;

        // Top places the tabs at the top; any other setting value puts them on the left.
        if (ElleRen.Properties.Settings.Default.PropertiesTabsPosition == GarreTix.Controls.CustomTabControl.TabsPosition.Top)
            mainTabControl.Alignment = TabAlignment.Top;
        else
            mainTabControl.Alignment = TabAlignment.Left;

        // Built in code rather than by the designer because it needs this form and the project; it
        // fills its tab page.
        associatedDiagramsControl = new AssociatedDiagramsControl(this, project);
        associatedDiagramsTabPage.Controls.Add(associatedDiagramsControl);
        associatedDiagramsControl.Dock = DockStyle.Fill;

        InitializeScalingAndTheme();
        InitializeComboBoxes();
    }

    private void InitializeComboBoxes()
    {
        // Fills the list that BindData later selects from by name and that GetSaveCommand parses
        // back into a visibility type.
        visibilityComboBox.SetItems(SysMLVisibilityType.GetVisibilityTypeNames());
    }

    private void NameTextBox_Paint(object sender, PaintEventArgs e)
    {
        if (!firstControlFocusSet)
        {
            firstControlFocusSet = true;

            nameTextBox.Select();
        }
    }

    /// <summary>
    /// Pads and scales the property page before binding, so its rows are sized for this window's
    /// DPI.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
        elementPropertyPage.Padding = new Padding(5, 0, 10, 0);
        elementPropertyPage.UpdateScale(this.DeviceDpi);

        // Binds before base.OnLoad, so the controls already hold the field's values when Load
        // handlers run.
        BindData();

        base.OnLoad(e);

        elementPropertyPage.SuppressLayoutUpdate = false;
        // Aligns the property page labels with the text boxes above; with the designer layout this
        // is 146 pixels.
        elementPropertyPage.MinimumLabelWidth = customIDTextBox.Left;
    }

    protected override void OnActivated(EventArgs e)
    {
        base.OnActivated(e);
    }

    private void BindData()
    {
        // When field is null, isBound stays false, so a later call after EditedItem is set can
        // still bind.
        if (isBound) return;
        if (field != null)
        {
            nameTextBox.Text = field.Name;
            customIDTextBox.Text = field.CustomID;
            hyperLinkTextBox.Text = field.HyperLink;
            associatedDiagramsControl.SetAssociatedDiagrams(field.AssociatedDiagrams);
            elementPropertyPage.ModelElement = field.ModelElement;
            multiDocumentationControl.SetDocumentationsFrom(field, null);
            stereotypeComboBox.EditedItem = field;
            // A field with no visibility sets the text to null, leaving the combo box empty.
            visibilityComboBox.Text = field.Visibility?.Name;

            BindTaggedValues();

            // Filling the text boxes above raises their TextChanged handlers and so NotifyChange;
            // resetting here makes the bound values the baseline, so a freshly opened dialog
            // counts as unchanged.
            ResetChangeChecking();

            stylePicker.LoadStyle(field);

            isBound = true;
        }
    }

    /// <summary>
    /// Requires a non-null field; callers only reach it from BindData after that check.
    /// </summary>
    private void BindTaggedValues()
    {
        taggedValuesControl.Project = project;
        if (field.TaggedValues != null)
        {
            // Hands the control a new list, so adding or removing entries there does not change
            // the field's own list before saving.
            taggedValuesControl.TaggedValues = new List<TaggedValue>(field.TaggedValues);
        }
        // Adds the defaults for the field's type and its current stereotypes, whether or not
        // tagged values were copied above.
        taggedValuesControl.AddDefaultTaggedValues(field.TypeName, field.Stereotypes);
    }

    private void OkButton_Click(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Only builds commands from the current control values and applies nothing; the caller decides
    /// whether to run the result. GetState also calls this to store a snapshot command.
    /// </summary>
    public GarreTix.Common.Commands.Command GetSaveCommand()
    {
        List<GarreTix.Common.Commands.Command> commands = new List<GarreTix.Common.Commands.Command>();

        commands.Add(new RenameCommand(field, field, nameTextBox.Text));
        commands.Add(new SetCustomIDCommand(field.ModelElement, customIDTextBox.Text));
        commands.Add(new SetHyperLinkCommand(field.ModelElement, hyperLinkTextBox.Text));

        // Expects an item to be selected in the visibility combo box, because SelectedItem is
        // turned into a string before parsing.
        commands.Add(new SetVisibilityTypeCommand(field, SysMLVisibilityType.Parse(visibilityComboBox.SelectedItem.ToString(), null)));

        commands.Add(multiDocumentationControl.GetCombinedChangeCommand(field.ModelElement));

        commands.Add(elementPropertyPage.GetSaveCommand());
        commands.Add(stylePicker.GetStyleCommand(field));

        commands.Add(stereotypeComboBox.GetChangeCommand());

        commands.Add(taggedValuesControl.GetTaggedValuesCommand(field.ModelElement));

        commands.Add(associatedDiagramsControl.GetSaveCommand(field));

        // All section commands go into one CombinedCommand named "SetAttribute", in the order they
        // were added.
        return new GarreTix.Common.Commands.CombinedCommand("SetAttribute", commands);
    }

    public override SpecializedLocalizer ApplyLocalization()
    {
        var localizer = base.ApplyLocalization();

        return localizer;
    }

    public override string LocalizedFormName
    {
        get { return "SysMLFieldEditorForm"; }
    }

    #region IPropertiesDialog Members
    /// <summary>
    /// The setter uses "as", so a value that is not a SysMLField sets field to null and BindData
    /// then binds nothing.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public object EditedItem
    {
        get => this.field;
        set => this.field = value as SysMLField;
    }
    #endregion

    /// <summary>
    /// Refreshes the default tagged values from the stereotypes now applied in the combo box before
    /// flagging the change.
    /// </summary>
    private void StereotypesControl_StereotypesChanged(object sender, EventArgs e)
    {
        if (field != null)
        {
            taggedValuesControl.AddDefaultTaggedValues(field.TypeName,
                stereotypeComboBox.GetAppliedStereotypes().ToArray());
        }

        NotifyChange();
    }

    private void NameTextBox_TextChanged(object sender, EventArgs e)
    {
        NotifyChange();
    }

    private void CustomIDTextBox_TextChanged(object sender, EventArgs e)
    {
        NotifyChange();
    }

    private void VisibilityComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        NotifyChange();
    }

    private void DefaultValueComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        NotifyChange();
    }

    private void MultiplicityComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        NotifyChange();
    }

    private void OrderingComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        NotifyChange();
    }

    private void UniquenessComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        NotifyChange();
    }

    private void ConstraintTextBox_TextChanged(object sender, EventArgs e)
    {
        NotifyChange();
    }

    private void RedefinesComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        NotifyChange();
    }

    private void SubsetsComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        NotifyChange();
    }

    private void AbstractCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        NotifyChange();
    }

    private void IdCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        NotifyChange();
    }

    private void VirtualCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        NotifyChange();
    }

    private void ReadOnlyCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        NotifyChange();
    }

    private void StaticCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        NotifyChange();
    }

    private void UnionCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        NotifyChange();
    }

    private void DerivedCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        NotifyChange();
    }

    private void SequenceCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        NotifyChange();
    }

    private void DocumentationControl_FormattedTextChanged(object sender, EventArgs e)
    {
        NotifyChange();
    }

    private void TaggedValuesControl_TaggedValuesChanged(object sender, EventArgs e)
    {
        NotifyChange();
    }

    private void TypePicker_TypeChanged(object sender, EventArgs e)
    {
        NotifyChange();
    }

    private void DefaultValueComboBox_TextChanged(object sender, EventArgs e)
    {
        NotifyChange();
    }

    private void MultiplicityComboBox_TextChanged(object sender, EventArgs e)
    {
        NotifyChange();
    }

    #region IRestorableDialog Members
    /// <summary>
    /// Gets the current state of the dialog.
    /// </summary>
    /// <returns></returns>
    public DialogState GetState()
    {
        DialogState state = new(field);

        state.SaveCommand = GetSaveCommand();
        state.SaveValue(nameTextBox);
        state.SaveValue(customIDTextBox);
        state.SaveValue(elementPropertyPage);
        state.SaveValue(stereotypeComboBox);
        state.SaveValue(multiDocumentationControl);
        state.SaveValue(taggedValuesControl);
        state.SaveValue(stylePicker);
        state.AddSimpleValueRetriever("Name", nameTextBox);

        // Usage fields expose extra values from the element property page, and each one is mapped
        // to a key inside the page's stored result.
        if (field is SysMLUsageField usageField)
        {
            state.AddSimpleValueRetriever("Types", x =>
            {
                // Looks up the page's stored PropertiesEditorResult by the control's Name and
                // takes its "Definitions" entry; the casts assume the result has that shape.
                var types = (Dictionary<string, object>)((PropertiesEditorResult)x[elementPropertyPage.Name]).Values;

                return types["Definitions"];
            });
            // Each remaining retriever maps a public name to a property-page key; for example,
            // "DefaultValue" reads the page's "Value".
            state.AddSimpleValueRetriever("DefaultValue", elementPropertyPage, "Value");
            state.AddSimpleValueRetriever("LowerBound", elementPropertyPage, "LowerBound");
            state.AddSimpleValueRetriever("LowerBoundUsage", elementPropertyPage, "LowerBoundUsage");
            state.AddSimpleValueRetriever("UpperBound", elementPropertyPage, "UpperBound");
            state.AddSimpleValueRetriever("UpperBoundUsage", elementPropertyPage, "UpperBoundUsage");
        }

        return state;
    }

    /// <summary>
    /// "Name" and "CustomID" come from this form's text boxes; any other name is passed on to the
    /// element property page.
    /// </summary>
    public ValueExtractor GetValueExtractor(string fieldName)
    {
        switch (fieldName)
        {
            case "Name":
                return new ValueExtractor(nameTextBox);
            case "CustomID":
                return new ValueExtractor(customIDTextBox);
            default:
                return elementPropertyPage.GetValueExtractor(fieldName);
        }
    }

    /// <summary>
    /// Binding must come first: if it ran after RestoreTo on a dialog not yet bound, it would
    /// overwrite the restored values with the field's stored ones.
    /// </summary>
    public void SetState(DialogState state)
    {
        BindData();
        state.RestoreTo(this);
    }

    /// <summary>
    /// Any file can be picked. Its path goes into the hyperlink box, whose TextChanged handler
    /// flags the change. Cancelling leaves the text as it was.
    /// </summary>
    private void BrowseButton_Click(object sender, EventArgs e)
    {
        OpenFileDialog dialog = new OpenFileDialog();
        dialog.Filter = "All Files (*.*)|*.*";

        if (dialog.ShowDialog() == DialogResult.OK)
        {
            hyperLinkTextBox.Text = dialog.FileName;
        }
    }

    private void HyperLinkTextBox_TextChanged(object sender, EventArgs e)
    {
        NotifyChange();
    }

    private void StereotypeComboBox_SelectedItemsChanged(object sender, EventArgs e)
    {
        NotifyChange();
    }

    /// <summary>
    /// The page argument is ignored; every call goes to the base change notification.
    /// </summary>
    public void NotifyChange(PropertiesEditorPage page)
    {
        base.NotifyChange();
    }

    public Dictionary<string, object> GetEditorValues()
    {
        return new Dictionary<string, object>();
    }

    /// <summary>
    /// Looks the key up in GetEditorValues and returns null for a missing key instead of throwing.
    /// </summary>
    public object GetEditorValue(string key)
    {
        var values = GetEditorValues();

        if (values.ContainsKey(key))
            return values[key];
        else
            return null;
    }
    #endregion

    /// <summary>
    /// Opens the stereotype chooser with the current selections converted to stereotypes. On OK,
    /// the combo box selection is fully replaced by the chosen list. On cancel, nothing changes.
    /// </summary>
    private void ChooseStereotypesButton_Click(object sender, EventArgs e)
    {
        using (var dialog = new StereotypesForm(field, stereotypeComboBox.SelectedItems.Select(x => (Stereotype)x.Value.ToString())))
        {
            dialog.Owner = this;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                List<Stereotype> newStereotypes = dialog.SelectedStereotypes;

                stereotypeComboBox.ClearSelectedItems();

                foreach (Stereotype st in newStereotypes)
                {
                    // Each chosen stereotype is shown by its name and keeps the Stereotype object
                    // as its value.
                    stereotypeComboBox.AddSelectedItem(new Controls.MultiValueComboBoxControl.ValueItem(st.Name, st));
                }

                // Setting the items in code is followed by an explicit notify and a tagged-value
                // refresh through this call.
                ProcessStereotypeChange();
            }
        }
    }

    /// <summary>
    /// Notifies first, then recomputes the default tagged values from the final selection.
    /// </summary>
    private void ProcessStereotypeChange()
    {
        NotifyChange(null);

        if (field != null)
        {
            // Items that already hold a Stereotype are used as they are; other values, such as
            // custom text typed into the combo box, are converted from their string form.
            var stereotypes = stereotypeComboBox.SelectedItems.Select(x => x.Value as Stereotype ?? x.Value.ToString());
            taggedValuesControl.AddDefaultTaggedValues(field.TypeName,
                stereotypes.ToArray());
        }
    }

    protected override void Dispose(bool disposing)
    {
        // Disposes the designer component container only when called from Dispose and the
        // container exists, then lets the base form release its own resources.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.mainTabControl = new TabControl();
        this.generalTabPage = new TabPage();
        this.elementPropertyPage = new ElementPropertyPage();
        this.panel1 = new Panel();
        this.chooseStereotypesButton = new Button();
        this.stereotypeComboBox = new StereotypeComboBox();
        this.stereotypesLabel = new Label();
        this.hyperLinkTextBox = new ThemedTextBox();
        this.hyperlinkUrlLabel = new Label();
        this.browseButton = new Button();
        this.customIDTextBox = new ThemedTextBox();
        this.customIDLabel = new Label();
        this.nameTextBox = new ThemedTextBox();
        this.nameLabel = new Label();
        this.documentationTabPage = new TabPage();
        this.multiDocumentationControl = new MultiDocumentationControl();
        this.taggedValuesTabPage = new TabPage();
        this.taggedValuesControl = new TaggedValuesControl();
        this.styleTabPage = new TabPage();
        this.stylePicker = new StylePicker();
        this.associatedDiagramsTabPage = new TabPage();
        this.cancelButton = new Button();
        this.okButton = new Button();
        this.visibilityComboBox = new ThemedComboBox();
        this.visibilityLabel = new Label();
        this.mainTabControl.SuspendLayout();
        this.generalTabPage.SuspendLayout();
        this.panel1.SuspendLayout();
        this.documentationTabPage.SuspendLayout();
        this.taggedValuesTabPage.SuspendLayout();
        this.styleTabPage.SuspendLayout();
        this.SuspendLayout();
        // 
        // mainTabControl
        // 
        this.mainTabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.mainTabControl.Controls.Add(this.generalTabPage);
        this.mainTabControl.Controls.Add(this.documentationTabPage);
        this.mainTabControl.Controls.Add(this.taggedValuesTabPage);
        this.mainTabControl.Controls.Add(this.styleTabPage);
        this.mainTabControl.Controls.Add(this.associatedDiagramsTabPage);
        this.mainTabControl.Location = new System.Drawing.Point(12, 12);
        this.mainTabControl.Name = "mainTabControl";
        this.mainTabControl.SelectedIndex = 0;
        this.mainTabControl.Size = new System.Drawing.Size(533, 428);
        this.mainTabControl.TabIndex = 0;
        // 
        // generalTabPage
        // 
        this.generalTabPage.AutoScroll = true;
        this.generalTabPage.Controls.Add(this.elementPropertyPage);
        this.generalTabPage.Controls.Add(this.panel1);
        this.generalTabPage.Location = new System.Drawing.Point(4, 24);
        this.generalTabPage.Name = "generalTabPage";
        this.generalTabPage.Size = new System.Drawing.Size(525, 400);
        this.generalTabPage.TabIndex = 0;
        this.generalTabPage.Text = "##General";
        this.generalTabPage.UseVisualStyleBackColor = true;
        // 
        // elementPropertyPage
        // 
        this.elementPropertyPage.AutoHeight = true;
        this.elementPropertyPage.AutoScroll = true;
        this.elementPropertyPage.Dock = DockStyle.Top;
        this.elementPropertyPage.FieldHeight = 24;
        this.elementPropertyPage.IncludeFieldsWithCustomEditor = false;
        this.elementPropertyPage.LevelOffset = 20;
        this.elementPropertyPage.Location = new System.Drawing.Point(0, 161);
        this.elementPropertyPage.MinimumLabelWidth = 200;
        this.elementPropertyPage.Name = "elementPropertyPage";
        this.elementPropertyPage.RowOffset = 6;
        this.elementPropertyPage.Size = new System.Drawing.Size(525, 2);
        this.elementPropertyPage.TabIndex = 1;
        // 
        // panel1
        // 
        this.panel1.Controls.Add(this.visibilityComboBox);
        this.panel1.Controls.Add(this.visibilityLabel);
        this.panel1.Controls.Add(this.chooseStereotypesButton);
        this.panel1.Controls.Add(this.stereotypeComboBox);
        this.panel1.Controls.Add(this.stereotypesLabel);
        this.panel1.Controls.Add(this.hyperLinkTextBox);
        this.panel1.Controls.Add(this.hyperlinkUrlLabel);
        this.panel1.Controls.Add(this.browseButton);
        this.panel1.Controls.Add(this.customIDTextBox);
        this.panel1.Controls.Add(this.customIDLabel);
        this.panel1.Controls.Add(this.nameTextBox);
        this.panel1.Controls.Add(this.nameLabel);
        this.panel1.Dock = DockStyle.Top;
        this.panel1.Location = new System.Drawing.Point(0, 0);
        this.panel1.Name = "panel1";
        this.panel1.Padding = new Padding(4);
        this.panel1.Size = new System.Drawing.Size(525, 161);
        this.panel1.TabIndex = 0;
        // 
        // chooseStereotypesButton
        // 
        this.chooseStereotypesButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.chooseStereotypesButton.Location = new System.Drawing.Point(493, 99);
        this.chooseStereotypesButton.Name = "chooseStereotypesButton";
        this.chooseStereotypesButton.Size = new System.Drawing.Size(25, 24);
        this.chooseStereotypesButton.TabIndex = 9;
        this.chooseStereotypesButton.Text = "...";
        this.chooseStereotypesButton.UseVisualStyleBackColor = true;
        this.chooseStereotypesButton.Click += new System.EventHandler(this.ChooseStereotypesButton_Click);
        // 
        // stereotypeComboBox
        // 
        this.stereotypeComboBox.AllowCustomValues = true;
        this.stereotypeComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.stereotypeComboBox.BackColor = System.Drawing.SystemColors.Window;
        this.stereotypeComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
        this.stereotypeComboBox.DisplayMember = null;
        this.stereotypeComboBox.DropDownKind = ComboBoxKind.SingleItem;
        this.stereotypeComboBox.DropDownWidth = 0;
        this.stereotypeComboBox.ItemOffset = 3;
        this.stereotypeComboBox.ItemPadding = new Padding(2);
        this.stereotypeComboBox.Location = new System.Drawing.Point(146, 99);
        this.stereotypeComboBox.Name = "stereotypeComboBox";
        this.stereotypeComboBox.Padding = new Padding(2);
        this.stereotypeComboBox.SelectionLength = 0;
        this.stereotypeComboBox.SelectionStart = 0;
        this.stereotypeComboBox.ShowBorder = true;
        this.stereotypeComboBox.Size = new System.Drawing.Size(341, 24);
        this.stereotypeComboBox.TabIndex = 8;
        this.stereotypeComboBox.UseDefaultTheme = true;
        this.stereotypeComboBox.ValueMember = null;
        this.stereotypeComboBox.SelectedItemsChanged += new System.EventHandler(StereotypeComboBox_SelectedItemsChanged);
        // 
        // stereotypesLabel
        // 
        this.stereotypesLabel.AutoSize = true;
        this.stereotypesLabel.Location = new System.Drawing.Point(7, 105);
        this.stereotypesLabel.Name = "stereotypesLabel";
        this.stereotypesLabel.Size = new System.Drawing.Size(82, 15);
        this.stereotypesLabel.TabIndex = 7;
        this.stereotypesLabel.Text = "##Stereotypes";
        // 
        // hyperLinkTextBox
        // 
        this.hyperLinkTextBox.AcceptsReturn = false;
        this.hyperLinkTextBox.AcceptsTab = false;
        this.hyperLinkTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.hyperLinkTextBox.AutoCompleteMode = AutoCompleteMode.None;
        this.hyperLinkTextBox.AutoCompleteSource = AutoCompleteSource.None;
        this.hyperLinkTextBox.AutoHeight = false;
        this.hyperLinkTextBox.BackColor = System.Drawing.SystemColors.Window;
        this.hyperLinkTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
        this.hyperLinkTextBox.CharacterCasing = CharacterCasing.Normal;
        this.hyperLinkTextBox.Location = new System.Drawing.Point(146, 67);
        this.hyperLinkTextBox.MaxLength = 32767;
        this.hyperLinkTextBox.Modified = false;
        this.hyperLinkTextBox.Multiline = false;
        this.hyperLinkTextBox.Name = "hyperLinkTextBox";
        this.hyperLinkTextBox.PasswordChar = '\0';
        this.hyperLinkTextBox.ReadOnly = false;
        this.hyperLinkTextBox.ScrollBars = ScrollBars.None;
        this.hyperLinkTextBox.SelectedText = "";
        this.hyperLinkTextBox.SelectionLength = 0;
        this.hyperLinkTextBox.SelectionStart = 0;
        this.hyperLinkTextBox.ShowBorder = true;
        this.hyperLinkTextBox.Size = new System.Drawing.Size(341, 24);
        this.hyperLinkTextBox.TabIndex = 5;
        this.hyperLinkTextBox.TextAlign = HorizontalAlignment.Left;
        this.hyperLinkTextBox.UseDefaultTheme = true;
        this.hyperLinkTextBox.UseSystemPasswordChar = false;
        this.hyperLinkTextBox.UseSystemTheme = true;
        this.hyperLinkTextBox.WaterMarkText = "";
        this.hyperLinkTextBox.WordWrap = true;
        this.hyperLinkTextBox.TextChanged += new System.EventHandler(HyperLinkTextBox_TextChanged);
        // 
        // hyperlinkUrlLabel
        // 
        this.hyperlinkUrlLabel.AutoSize = true;
        this.hyperlinkUrlLabel.Location = new System.Drawing.Point(7, 73);
        this.hyperlinkUrlLabel.Name = "hyperlinkUrlLabel";
        this.hyperlinkUrlLabel.Size = new System.Drawing.Size(42, 15);
        this.hyperlinkUrlLabel.TabIndex = 4;
        this.hyperlinkUrlLabel.Text = "##URL";
        // 
        // browseButton
        // 
        this.browseButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.browseButton.Location = new System.Drawing.Point(493, 67);
        this.browseButton.Name = "browseButton";
        this.browseButton.Size = new System.Drawing.Size(25, 24);
        this.browseButton.TabIndex = 6;
        this.browseButton.Text = "...";
        this.browseButton.UseVisualStyleBackColor = true;
        this.browseButton.Click += new System.EventHandler(this.BrowseButton_Click);
        // 
        // customIDTextBox
        // 
        this.customIDTextBox.AcceptsReturn = false;
        this.customIDTextBox.AcceptsTab = false;
        this.customIDTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.customIDTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
        this.customIDTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
        this.customIDTextBox.AutoHeight = false;
        this.customIDTextBox.BackColor = System.Drawing.SystemColors.Window;
        this.customIDTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
        this.customIDTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
        this.customIDTextBox.Location = new System.Drawing.Point(146, 37);
        this.customIDTextBox.MaxLength = 32767;
        this.customIDTextBox.Modified = false;
        this.customIDTextBox.Multiline = false;
        this.customIDTextBox.Name = "customIDTextBox";
        this.customIDTextBox.PasswordChar = '\0';
        this.customIDTextBox.ReadOnly = false;
        this.customIDTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
        this.customIDTextBox.SelectedText = "";
        this.customIDTextBox.SelectionLength = 0;
        this.customIDTextBox.SelectionStart = 0;
        this.customIDTextBox.ShowBorder = true;
        this.customIDTextBox.Size = new System.Drawing.Size(372, 24);
        this.customIDTextBox.TabIndex = 3;
        this.customIDTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
        this.customIDTextBox.UseDefaultTheme = true;
        this.customIDTextBox.UseSystemPasswordChar = false;
        this.customIDTextBox.UseSystemTheme = true;
        this.customIDTextBox.WaterMarkText = "";
        this.customIDTextBox.WordWrap = true;
        this.customIDTextBox.TextChanged += new System.EventHandler(CustomIDTextBox_TextChanged);
        // 
        // customIDLabel
        // 
        this.customIDLabel.AutoSize = true;
        this.customIDLabel.Location = new System.Drawing.Point(7, 43);
        this.customIDLabel.Name = "customIDLabel";
        this.customIDLabel.Size = new System.Drawing.Size(32, 15);
        this.customIDLabel.TabIndex = 2;
        this.customIDLabel.Text = "##ID";
        // 
        // nameTextBox
        // 
        this.nameTextBox.AcceptsReturn = false;
        this.nameTextBox.AcceptsTab = false;
        this.nameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.nameTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
        this.nameTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
        this.nameTextBox.AutoHeight = false;
        this.nameTextBox.BackColor = System.Drawing.SystemColors.Window;
        this.nameTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
        this.nameTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
        this.nameTextBox.Location = new System.Drawing.Point(146, 7);
        this.nameTextBox.MaxLength = 32767;
        this.nameTextBox.Modified = false;
        this.nameTextBox.Multiline = false;
        this.nameTextBox.Name = "nameTextBox";
        this.nameTextBox.PasswordChar = '\0';
        this.nameTextBox.ReadOnly = false;
        this.nameTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
        this.nameTextBox.SelectedText = "";
        this.nameTextBox.SelectionLength = 0;
        this.nameTextBox.SelectionStart = 0;
        this.nameTextBox.ShowBorder = true;
        this.nameTextBox.Size = new System.Drawing.Size(372, 24);
        this.nameTextBox.TabIndex = 1;
        this.nameTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
        this.nameTextBox.UseDefaultTheme = true;
        this.nameTextBox.UseSystemPasswordChar = false;
        this.nameTextBox.UseSystemTheme = true;
        this.nameTextBox.WaterMarkText = "";
        this.nameTextBox.WordWrap = true;
        this.nameTextBox.TextChanged += new System.EventHandler(this.NameTextBox_TextChanged);
        this.nameTextBox.Paint += new System.Windows.Forms.PaintEventHandler(this.NameTextBox_Paint);
        // 
        // nameLabel
        // 
        this.nameLabel.AutoSize = true;
        this.nameLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        this.nameLabel.Location = new System.Drawing.Point(7, 13);
        this.nameLabel.Name = "nameLabel";
        this.nameLabel.Size = new System.Drawing.Size(54, 15);
        this.nameLabel.TabIndex = 0;
        this.nameLabel.Text = "##Name";
        // 
        // documentationTabPage
        // 
        this.documentationTabPage.Controls.Add(this.multiDocumentationControl);
        this.documentationTabPage.Location = new System.Drawing.Point(4, 24);
        this.documentationTabPage.Name = "documentationTabPage";
        this.documentationTabPage.Padding = new System.Windows.Forms.Padding(3);
        this.documentationTabPage.Size = new System.Drawing.Size(525, 400);
        this.documentationTabPage.TabIndex = 1;
        this.documentationTabPage.Text = "##Documentation";
        this.documentationTabPage.UseVisualStyleBackColor = true;
        // 
        // multiDocumentationControl
        // 
        this.multiDocumentationControl.AIRequest = null;
        this.multiDocumentationControl.Dock = DockStyle.Fill;
        this.multiDocumentationControl.Location = new System.Drawing.Point(3, 3);
        this.multiDocumentationControl.Name = "multiDocumentationControl";
        this.multiDocumentationControl.ShowAIButton = false;
        this.multiDocumentationControl.Size = new System.Drawing.Size(519, 394);
        this.multiDocumentationControl.TabIndex = 0;
        this.multiDocumentationControl.FormattedTextChanged += new ElleRen.Controls.FormattedTextEditor.FormattedTextChangedEventHandler(this.DocumentationControl_FormattedTextChanged);
        // 
        // taggedValuesTabPage
        // 
        this.taggedValuesTabPage.Controls.Add(this.taggedValuesControl);
        this.taggedValuesTabPage.Location = new System.Drawing.Point(4, 24);
        this.taggedValuesTabPage.Name = "taggedValuesTabPage";
        this.taggedValuesTabPage.Size = new System.Drawing.Size(525, 400);
        this.taggedValuesTabPage.TabIndex = 4;
        this.taggedValuesTabPage.Text = "##TaggedValues";
        this.taggedValuesTabPage.UseVisualStyleBackColor = true;
        // 
        // taggedValuesControl
        // 
        this.taggedValuesControl.Dock = DockStyle.Fill;
        this.taggedValuesControl.Location = new System.Drawing.Point(0, 0);
        this.taggedValuesControl.Name = "taggedValuesControl";
        this.taggedValuesControl.Size = new System.Drawing.Size(525, 400);
        this.taggedValuesControl.TabIndex = 0;
        this.taggedValuesControl.TaggedValuesChanged += new System.EventHandler(this.TaggedValuesControl_TaggedValuesChanged);
        // 
        // styleTabPage
        // 
        this.styleTabPage.Controls.Add(this.stylePicker);
        this.styleTabPage.Location = new System.Drawing.Point(4, 24);
        this.styleTabPage.Name = "styleTabPage";
        this.styleTabPage.Padding = new Padding(3);
        this.styleTabPage.Size = new System.Drawing.Size(525, 400);
        this.styleTabPage.TabIndex = 7;
        this.styleTabPage.Text = "##Style";
        this.styleTabPage.UseVisualStyleBackColor = true;
        // 
        // stylePicker
        // 
        this.stylePicker.Dock = DockStyle.Fill;
        this.stylePicker.Location = new System.Drawing.Point(3, 3);
        this.stylePicker.Name = "stylePicker";
        this.stylePicker.Size = new System.Drawing.Size(519, 394);
        this.stylePicker.TabIndex = 1;
        // 
        // associatedDiagramsTabPage
        // 
        this.associatedDiagramsTabPage.Location = new System.Drawing.Point(4, 24);
        this.associatedDiagramsTabPage.Name = "associatedDiagramsTabPage";
        this.associatedDiagramsTabPage.Padding = new Padding(3);
        this.associatedDiagramsTabPage.Size = new System.Drawing.Size(525, 400);
        this.associatedDiagramsTabPage.TabIndex = 8;
        this.associatedDiagramsTabPage.Text = "##AssociatedDiagrams";
        this.associatedDiagramsTabPage.UseVisualStyleBackColor = true;
        // 
        // cancelButton
        // 
        this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelButton.Location = new System.Drawing.Point(470, 446);
        this.cancelButton.Name = "cancelButton";
        this.cancelButton.Size = new System.Drawing.Size(75, 23);
        this.cancelButton.TabIndex = 2;
        this.cancelButton.Text = "%%Buttons.Cancel";
        this.cancelButton.UseVisualStyleBackColor = true;
        // 
        // okButton
        // 
        this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.okButton.Location = new System.Drawing.Point(389, 446);
        this.okButton.Name = "okButton";
        this.okButton.Size = new System.Drawing.Size(75, 23);
        this.okButton.TabIndex = 1;
        this.okButton.Text = "%%Buttons.OK";
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += new System.EventHandler(this.OkButton_Click);
        // 
        // visibilityComboBox
        // 
        this.visibilityComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.visibilityComboBox.AutoCompleteFromDropDown = false;
        this.visibilityComboBox.AutoCompleteMode = AutoCompleteMode.None;
        this.visibilityComboBox.AutoCompleteSource = AutoCompleteSource.None;
        this.visibilityComboBox.AutoHeight = false;
        this.visibilityComboBox.BackColor = System.Drawing.SystemColors.Window;
        this.visibilityComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
        this.visibilityComboBox.ButtonSize = 20;
        this.visibilityComboBox.CustomItemDrawing = false;
        this.visibilityComboBox.DisplayMember = null;
        this.visibilityComboBox.DropDownHeight = 0;
        this.visibilityComboBox.DropDownKind = ComboBoxKind.ListBox;
        this.visibilityComboBox.DropDownWidth = 0;
        this.visibilityComboBox.ItemHeight = null;
        this.visibilityComboBox.ItemOffset = 3;
        this.visibilityComboBox.ItemPadding = new Padding(2);
        this.visibilityComboBox.Location = new System.Drawing.Point(146, 129);
        this.visibilityComboBox.MaxDropDownItems = 10;
        this.visibilityComboBox.MaxLength = 32767;
        this.visibilityComboBox.Name = "visibilityComboBox";
        this.visibilityComboBox.SelectedIndex = -1;
        this.visibilityComboBox.SelectionLength = 0;
        this.visibilityComboBox.SelectionStart = 0;
        this.visibilityComboBox.ShowBorder = true;
        this.visibilityComboBox.Size = new System.Drawing.Size(372, 24);
        this.visibilityComboBox.TabIndex = 11;
        this.visibilityComboBox.UseDefaultTheme = true;
        this.visibilityComboBox.UseSystemTheme = true;
        this.visibilityComboBox.ValueMember = null;
        // 
        // visibilityLabel
        // 
        this.visibilityLabel.AutoSize = true;
        this.visibilityLabel.Location = new System.Drawing.Point(7, 132);
        this.visibilityLabel.Name = "visibilityLabel";
        this.visibilityLabel.Size = new System.Drawing.Size(65, 15);
        this.visibilityLabel.TabIndex = 10;
        this.visibilityLabel.Text = "##Visibility";
        // 
        // FieldEditorForm
        // 
        this.AcceptButton = this.okButton;
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.CancelButton = this.cancelButton;
        this.ClientSize = new System.Drawing.Size(557, 481);
        this.Controls.Add(this.mainTabControl);
        this.Controls.Add(this.cancelButton);
        this.Controls.Add(this.okButton);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(495, 519);
        this.Name = "FieldEditorForm";
        this.ShowIcon = false;
        this.SizeGripStyle = SizeGripStyle.Show;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Attribute Editor";
        this.mainTabControl.ResumeLayout(false);
        this.generalTabPage.ResumeLayout(false);
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this.documentationTabPage.ResumeLayout(false);
        this.taggedValuesTabPage.ResumeLayout(false);
        this.styleTabPage.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #endregion
}
