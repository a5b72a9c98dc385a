/*
 * Shows and edits one enumeration item field in a tabbed properties dialog. The constructor builds
 * the controls, sets the tab alignment from the application settings, adds the associated-diagrams
 * control in code, and then copies the item's name, ID, hyperlink, value, stereotypes,
 * documentation, diagrams and tagged values into the controls through BindData. Every change
 * handler sends its edit to the inherited NotifyChange. OkButton_Click is the one place that
 * writes the control contents back to the item. The binding ends with ResetChangeChecking, so
 * values loaded at start do not count as edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting.Stereotypes;
using GarreTix.Controls;
using GarreTix.Localization;
using GarreTix.Controls.Base;
using ElleRen.Controls.Documentation;

namespace ElleRen.Dialogs.Properties.Fields
{
    ///<summary>
    ///Form used to edit an enumeration item.
    ///</summary>
    public class EnumerationItemEditorForm : DialogForm, IPropertiesDialog
    {
        /// <summary>
        /// Not created in InitializeComponent: the constructor builds it because it needs both this
        /// form and the project.
        /// </summary>
        private AssociatedDiagramsControl associatedDiagramsControl;
        private System.Windows.Forms.TabControl mainTabControl;
        private System.Windows.Forms.TabPage generalTabPage;
        private GarreTix.Controls.ThemedControls.ThemedTextBox nameTextBox;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private GarreTix.Controls.ThemedControls.ThemedTextBox valueTextBox;
        private System.Windows.Forms.Label valueLabel;
        private System.Windows.Forms.TabPage documentationTabPage;
        private MultiDocumentationControl multiDocumentationControl;
        private GarreTix.Controls.ThemedControls.ThemedTextBox customIDTextBox;
        private System.Windows.Forms.Label customIDLabel;
        private System.Windows.Forms.Button chooseStereotypesButton;
        private StereotypeComboBox stereotypeComboBox;
        private System.Windows.Forms.Label stereotypesLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox hyperLinkTextBox;
        private System.Windows.Forms.Label hyperlinkUrlLabel;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.TabPage associatedDiagramsTabPage;
        private System.Windows.Forms.TabPage taggedValuesTabPage;
        private TaggedValuesControl taggedValuesControl;
        private System.Windows.Forms.Panel panel;
        private Project project;
        /// <summary>
        /// BindData reads this field while the constructor runs, so a null item passed to the
        /// constructor throws there.
        /// </summary>
        private EnumerationItemField enumerationItem;

        /// <summary>
        /// Always true, whatever has been edited; the inherited close-confirmation behaviour uses
        /// the localization key below.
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
            get
            {
                return "CloseItemPropertiesDialog";
            }
        }

        /// <summary>
        /// The project the edited item belongs to.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project
        {
            get { return this.project; }
            set { this.project = value; }
        }

        /// <summary>
        /// The item we wish to edit
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ElleRen.Core.DiagramItems.Fields.EnumerationItemField EnumerationItem
        {
            get { return this.enumerationItem; }
            set { this.enumerationItem = value; }
        }

        /// <summary>
        /// The setter uses "as", so an object that is not an EnumerationItemField stores null
        /// instead of throwing. It does not rebind, so the controls keep their earlier values.
        /// </summary>
        object IPropertiesDialog.EditedItem
        {
            get { return this.enumerationItem; }
            set { this.enumerationItem = value as ElleRen.Core.DiagramItems.Fields.EnumerationItemField; }
        }

        // Used to avoid setting the initial focus more than once.
        private bool firstControlFocusSet = false;

        /// <summary>
        /// Never assigned in this class, so the null check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Creates the dialog for the given project and enumeration item.
        /// </summary>
        public EnumerationItemEditorForm(Project project, EnumerationItemField item)
        {
            // Required for Win Form Designer support
            this.InitializeComponent();

            // Only the Top setting gives top tabs; any other value puts the tabs on the left.
            if (ElleRen.Properties.Settings.Default.PropertiesTabsPosition == GarreTix.Controls.CustomTabControl.TabsPosition.Top)
                mainTabControl.Alignment = TabAlignment.Top;
            else
                mainTabControl.Alignment = TabAlignment.Left;

            this.project = project;
            enumerationItem = item;

            // Created after the project field is set, because the control takes the project in its
            // constructor.
            associatedDiagramsControl = new AssociatedDiagramsControl(this, project);
            this.associatedDiagramsTabPage.Controls.Add(associatedDiagramsControl);
            associatedDiagramsControl.Dock = DockStyle.Fill;

            InitializeScalingAndTheme();

            // Runs last, so every control, including the associated-diagrams control added above,
            // exists before it is filled.
            BindData();
        }

        // Triggered when the form is first painted, to set the initial
        // focus in the Name textbox.
        private void NameTextBox_Paint(object sender, PaintEventArgs e)
        {
            // Paint fires on every repaint. The flag makes Select run only on the first one, so
            // later repaints do not pull focus back to the name box.
            if (!this.firstControlFocusSet)
            {
                this.firstControlFocusSet = true;
                this.nameTextBox.Select();
            }
        }

        /// <summary>
        /// Goes through the data in this form and binds it to the controls in
        /// this form.
        /// </summary>
        private void BindData()
        {
            // Setting Text raises TextChanged, and that calls NotifyChange; ResetChangeChecking at
            // the end of this method clears those notifications.
            nameTextBox.Text = enumerationItem.Name;
            customIDTextBox.Text = enumerationItem.CustomID;
            hyperLinkTextBox.Text = enumerationItem.HyperLink;
            // The combo box gets the item itself; its ApplyStereotypes call in OkButton_Click
            // writes the choices back.
            stereotypeComboBox.EditedItem = enumerationItem;
            valueTextBox.Text = enumerationItem.Value;

            multiDocumentationControl.SetDocumentationsFrom(enumerationItem, null);
            associatedDiagramsControl.SetAssociatedDiagrams(enumerationItem.AssociatedDiagrams);

            BindTaggedValues();

            // Must stay the last step, or the values bound above would count as user edits.
            ResetChangeChecking();
        }

        /// <summary>
        /// Goes through the TaggedValues for our project element and binds it
        /// to our control.
        /// </summary>
        private void BindTaggedValues()
        {
            taggedValuesControl.Project = project;
            // A copy of the list: rows added or removed in the control do not touch the item's own
            // collection until OkButton_Click calls SetTaggedValues.
            taggedValuesControl.TaggedValues = new List<TaggedValue>(enumerationItem.TaggedValues);
            // Runs after the copy, so defaults for the item's type name and stereotypes are added
            // to the control's list only.
            taggedValuesControl.AddDefaultTaggedValues(enumerationItem.TypeName, enumerationItem.Stereotypes);
        }

        /// <summary>
        /// Event handler for the OkButton's Click event.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            // Runs only for OK. The button's DialogResult is OK, so the dialog closes after this
            // handler returns; Cancel skips all of these writes.
            enumerationItem.Name = nameTextBox.Text;
            enumerationItem.CustomID = customIDTextBox.Text;
            enumerationItem.HyperLink = hyperLinkTextBox.Text;
            enumerationItem.Value = valueTextBox.Text;

            // Acts on the item given to the combo box in BindData.
            stereotypeComboBox.ApplyStereotypes();
            enumerationItem.SetTaggedValues(taggedValuesControl.TaggedValues);
            enumerationItem.SetAssociatedDiagrams(associatedDiagramsControl.GetAssociatedDiagrams());

            // The null-conditional call means nothing runs when no command is returned.
            multiDocumentationControl.GetCombinedChangeCommand(enumerationItem)?.Execute();
        }

        /// <summary>
        /// Localizes the dialog with <see cref="GarreTix.Localization.SpecializedLocalizer"/>.
        /// </summary>
        public override SpecializedLocalizer ApplyLocalization()
        {
            // Adds nothing to the base localization and returns its result unchanged.
            SpecializedLocalizer result = base.ApplyLocalization();
            return result;
        }

        /// <summary>
        /// The name used in the SpecializedLocalizer for localizing this Form.
        /// </summary>
        public override string LocalizedFormName => nameof(EnumerationItemEditorForm);

        private void NameTextBox_TextChanged(object sender, EventArgs e)
        {
            NotifyChange();
        }

        private void CustomIDTextBox_TextChanged(object sender, EventArgs e)
        {
            NotifyChange();
        }

        private void ValueTextBox_TextChanged(object sender, EventArgs e)
        {
            NotifyChange();
        }

        private void StereotypesControl_StereotypesChanged(object sender, EventArgs e)
        {
            NotifyChange();
        }

        private void DocumentationControl_FormattedTextChanged(object sender, EventArgs e)
        {
            NotifyChange();
        }

        /// <summary>
        /// The page argument is ignored; every page's change is treated the same.
        /// </summary>
        public void NotifyChange(PropertiesEditorPage page)
        {
            NotifyChange();
        }

        public Dictionary<string, object> GetEditorValues()
        {
            // Returns a new empty dictionary on each call.
            return new();
        }

        /// <summary>
        /// Gets the value of the editor with the given key.
        /// </summary>
        public object GetEditorValue(string key)
        {
            // With the empty dictionary above, this returns null for every key.
            var values = GetEditorValues();
            if (values.ContainsKey(key))
                return values[key];
            return null;
        }

        private void TaggedValuesControl_TaggedValuesChanged(object sender, EventArgs e)
        {
            NotifyChange();
        }

        #region Dispose code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed cleanup runs when disposing is true; base.Dispose is still called in
            // both cases.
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
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.generalTabPage = new System.Windows.Forms.TabPage();
            this.chooseStereotypesButton = new System.Windows.Forms.Button();
            this.stereotypeComboBox = new ElleRen.Dialogs.Properties.StereotypeComboBox();
            this.stereotypesLabel = new System.Windows.Forms.Label();
            this.hyperLinkTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.hyperlinkUrlLabel = new System.Windows.Forms.Label();
            this.browseButton = new System.Windows.Forms.Button();
            this.customIDTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.customIDLabel = new System.Windows.Forms.Label();
            this.valueTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.valueLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.documentationTabPage = new System.Windows.Forms.TabPage();
            this.multiDocumentationControl = new ElleRen.Controls.Documentation.MultiDocumentationControl();
            this.associatedDiagramsTabPage = new System.Windows.Forms.TabPage();
            this.taggedValuesTabPage = new System.Windows.Forms.TabPage();
            this.taggedValuesControl = new ElleRen.Dialogs.Properties.TaggedValuesControl();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.panel = new System.Windows.Forms.Panel();
            this.mainTabControl.SuspendLayout();
            this.generalTabPage.SuspendLayout();
            this.documentationTabPage.SuspendLayout();
            this.taggedValuesTabPage.SuspendLayout();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            //
            // mainTabControl
            //
            this.mainTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.mainTabControl.Controls.Add(this.generalTabPage);
            this.mainTabControl.Controls.Add(this.documentationTabPage);
            this.mainTabControl.Controls.Add(this.associatedDiagramsTabPage);
            this.mainTabControl.Controls.Add(this.taggedValuesTabPage);
            this.mainTabControl.Location = new System.Drawing.Point(12, 12);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.Size = new System.Drawing.Size(455, 428);
            this.mainTabControl.TabIndex = 0;
            //
            // generalTabPage
            //
            this.generalTabPage.Controls.Add(this.panel);
            this.generalTabPage.Location = new System.Drawing.Point(4, 22);
            this.generalTabPage.Name = "generalTabPage";
            this.generalTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.generalTabPage.Size = new System.Drawing.Size(447, 402);
            this.generalTabPage.TabIndex = 0;
            this.generalTabPage.Text = "##General";
            this.generalTabPage.UseVisualStyleBackColor = true;
            //
            // chooseStereotypesButton
            //
            this.chooseStereotypesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chooseStereotypesButton.Location = new System.Drawing.Point(413, 93);
            this.chooseStereotypesButton.Name = "chooseStereotypesButton";
            this.chooseStereotypesButton.Size = new System.Drawing.Size(25, 24);
            this.chooseStereotypesButton.TabIndex = 9;
            this.chooseStereotypesButton.Text = "...";
            this.chooseStereotypesButton.UseVisualStyleBackColor = true;
            //
            // stereotypeComboBox
            //
            this.stereotypeComboBox.AllowCustomValues = true;
            this.stereotypeComboBox.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.stereotypeComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.stereotypeComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.stereotypeComboBox.EditedItem = null;
            this.stereotypeComboBox.ItemOffset = 3;
            this.stereotypeComboBox.ItemPadding = new Padding(2);
            this.stereotypeComboBox.Location = new System.Drawing.Point(101, 93);
            this.stereotypeComboBox.Name = "stereotypeComboBox";
            this.stereotypeComboBox.Padding = new Padding(2);
            this.stereotypeComboBox.ShowBorder = true;
            this.stereotypeComboBox.Size = new System.Drawing.Size(306, 24);
            this.stereotypeComboBox.TabIndex = 8;
            this.stereotypeComboBox.UseDefaultTheme = true;
            //
            // stereotypesLabel
            //
            this.stereotypesLabel.AutoSize = true;
            this.stereotypesLabel.Location = new System.Drawing.Point(3, 99);
            this.stereotypesLabel.Name = "stereotypesLabel";
            this.stereotypesLabel.Size = new System.Drawing.Size(77, 13);
            this.stereotypesLabel.TabIndex = 7;
            this.stereotypesLabel.Text = "##Stereotypes";
            //
            // hyperLinkTextBox
            //
            this.hyperLinkTextBox.AcceptsReturn = false;
            this.hyperLinkTextBox.AcceptsTab = false;
            this.hyperLinkTextBox.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.hyperLinkTextBox.AutoCompleteMode = AutoCompleteMode.None;
            this.hyperLinkTextBox.AutoCompleteSource = AutoCompleteSource.None;
            this.hyperLinkTextBox.AutoHeight = false;
            this.hyperLinkTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.hyperLinkTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.hyperLinkTextBox.CharacterCasing = CharacterCasing.Normal;
            this.hyperLinkTextBox.Lines = new string[0];
            this.hyperLinkTextBox.Location = new System.Drawing.Point(101, 63);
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
            this.hyperLinkTextBox.Size = new System.Drawing.Size(306, 24);
            this.hyperLinkTextBox.TabIndex = 5;
            this.hyperLinkTextBox.TextAlign = HorizontalAlignment.Left;
            this.hyperLinkTextBox.UseDefaultTheme = true;
            this.hyperLinkTextBox.UseSystemPasswordChar = false;
            this.hyperLinkTextBox.UseSystemTheme = true;
            this.hyperLinkTextBox.WordWrap = true;
            //
            // hyperlinkUrlLabel
            //
            this.hyperlinkUrlLabel.AutoSize = true;
            this.hyperlinkUrlLabel.Location = new System.Drawing.Point(3, 66);
            this.hyperlinkUrlLabel.Name = "hyperlinkUrlLabel";
            this.hyperlinkUrlLabel.Size = new System.Drawing.Size(43, 13);
            this.hyperlinkUrlLabel.TabIndex = 4;
            this.hyperlinkUrlLabel.Text = "##URL";
            //
            // browseButton
            //
            this.browseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseButton.Location = new System.Drawing.Point(413, 63);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(25, 24);
            this.browseButton.TabIndex = 6;
            this.browseButton.Text = "...";
            this.browseButton.UseVisualStyleBackColor = true;
            //
            // customIDTextBox
            //
            this.customIDTextBox.AcceptsReturn = false;
            this.customIDTextBox.AcceptsTab = false;
            this.customIDTextBox.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.customIDTextBox.AutoCompleteMode = AutoCompleteMode.None;
            this.customIDTextBox.AutoCompleteSource = AutoCompleteSource.None;
            this.customIDTextBox.AutoHeight = false;
            this.customIDTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.customIDTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.customIDTextBox.CharacterCasing = CharacterCasing.Normal;
            this.customIDTextBox.Lines = new string[0];
            this.customIDTextBox.Location = new System.Drawing.Point(101, 33);
            this.customIDTextBox.MaxLength = 32767;
            this.customIDTextBox.Modified = false;
            this.customIDTextBox.Multiline = false;
            this.customIDTextBox.Name = "customIDTextBox";
            this.customIDTextBox.PasswordChar = '\0';
            this.customIDTextBox.ReadOnly = false;
            this.customIDTextBox.ScrollBars = ScrollBars.None;
            this.customIDTextBox.SelectedText = "";
            this.customIDTextBox.SelectionLength = 0;
            this.customIDTextBox.SelectionStart = 0;
            this.customIDTextBox.ShowBorder = true;
            this.customIDTextBox.Size = new System.Drawing.Size(337, 24);
            this.customIDTextBox.TabIndex = 3;
            this.customIDTextBox.TextAlign = HorizontalAlignment.Left;
            this.customIDTextBox.UseDefaultTheme = true;
            this.customIDTextBox.UseSystemPasswordChar = false;
            this.customIDTextBox.UseSystemTheme = true;
            this.customIDTextBox.WordWrap = true;
            this.customIDTextBox.TextChanged += new System.EventHandler(this.CustomIDTextBox_TextChanged);
            //
            // customIDLabel
            //
            this.customIDLabel.AutoSize = true;
            this.customIDLabel.Location = new System.Drawing.Point(3, 36);
            this.customIDLabel.Name = "customIDLabel";
            this.customIDLabel.Size = new System.Drawing.Size(32, 13);
            this.customIDLabel.TabIndex = 2;
            this.customIDLabel.Text = "##ID";
            //
            // valueTextBox
            //
            this.valueTextBox.AcceptsReturn = false;
            this.valueTextBox.AcceptsTab = false;
            this.valueTextBox.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.valueTextBox.AutoCompleteMode = AutoCompleteMode.None;
            this.valueTextBox.AutoCompleteSource = AutoCompleteSource.None;
            this.valueTextBox.AutoHeight = false;
            this.valueTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.valueTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.valueTextBox.CharacterCasing = CharacterCasing.Normal;
            this.valueTextBox.Lines = new string[0];
            this.valueTextBox.Location = new System.Drawing.Point(101, 137);
            this.valueTextBox.MaxLength = 32767;
            this.valueTextBox.Modified = false;
            this.valueTextBox.Multiline = false;
            this.valueTextBox.Name = "valueTextBox";
            this.valueTextBox.PasswordChar = '\0';
            this.valueTextBox.ReadOnly = false;
            this.valueTextBox.ScrollBars = ScrollBars.None;
            this.valueTextBox.SelectedText = "";
            this.valueTextBox.SelectionLength = 0;
            this.valueTextBox.SelectionStart = 0;
            this.valueTextBox.ShowBorder = true;
            this.valueTextBox.Size = new System.Drawing.Size(337, 24);
            this.valueTextBox.TabIndex = 11;
            this.valueTextBox.TextAlign = HorizontalAlignment.Left;
            this.valueTextBox.UseDefaultTheme = true;
            this.valueTextBox.UseSystemPasswordChar = false;
            this.valueTextBox.UseSystemTheme = true;
            this.valueTextBox.WordWrap = true;
            this.valueTextBox.TextChanged += new System.EventHandler(this.ValueTextBox_TextChanged);
            //
            // valueLabel
            //
            this.valueLabel.AutoSize = true;
            this.valueLabel.Location = new System.Drawing.Point(3, 140);
            this.valueLabel.Name = "valueLabel";
            this.valueLabel.Size = new System.Drawing.Size(48, 13);
            this.valueLabel.TabIndex = 10;
            this.valueLabel.Text = "##Value";
            //
            // nameTextBox
            //
            this.nameTextBox.AcceptsReturn = false;
            this.nameTextBox.AcceptsTab = false;
            this.nameTextBox.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.nameTextBox.AutoCompleteMode = AutoCompleteMode.None;
            this.nameTextBox.AutoCompleteSource = AutoCompleteSource.None;
            this.nameTextBox.AutoHeight = false;
            this.nameTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.nameTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.nameTextBox.CharacterCasing = CharacterCasing.Normal;
            this.nameTextBox.Lines = new string[0];
            this.nameTextBox.Location = new System.Drawing.Point(101, 3);
            this.nameTextBox.MaxLength = 32767;
            this.nameTextBox.Modified = false;
            this.nameTextBox.Multiline = false;
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.PasswordChar = '\0';
            this.nameTextBox.ReadOnly = false;
            this.nameTextBox.ScrollBars = ScrollBars.None;
            this.nameTextBox.SelectedText = "";
            this.nameTextBox.SelectionLength = 0;
            this.nameTextBox.SelectionStart = 0;
            this.nameTextBox.ShowBorder = true;
            this.nameTextBox.Size = new System.Drawing.Size(337, 24);
            this.nameTextBox.TabIndex = 1;
            this.nameTextBox.TextAlign = HorizontalAlignment.Left;
            this.nameTextBox.UseDefaultTheme = true;
            this.nameTextBox.UseSystemPasswordChar = false;
            this.nameTextBox.UseSystemTheme = true;
            this.nameTextBox.WordWrap = true;
            this.nameTextBox.TextChanged += new System.EventHandler(this.NameTextBox_TextChanged);
            this.nameTextBox.Paint += new PaintEventHandler(NameTextBox_Paint);
            //
            // nameLabel
            //
            this.nameLabel.AutoSize = true;
            this.nameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.nameLabel.Location = new System.Drawing.Point(3, 6);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(55, 13);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "##Name";
            //
            // documentationTabPage
            //
            this.documentationTabPage.Controls.Add(this.multiDocumentationControl);
            this.documentationTabPage.Location = new System.Drawing.Point(4, 22);
            this.documentationTabPage.Name = "documentationTabPage";
            this.documentationTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.documentationTabPage.Size = new System.Drawing.Size(447, 402);
            this.documentationTabPage.TabIndex = 1;
            this.documentationTabPage.Text = "##Documentation";
            this.documentationTabPage.UseVisualStyleBackColor = true;
            //
            // multiDocumentationControl
            //
            this.multiDocumentationControl.ActiveElement = null;
            this.multiDocumentationControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.multiDocumentationControl.Location = new System.Drawing.Point(3, 3);
            this.multiDocumentationControl.Name = "multiDocumentationControl";
            this.multiDocumentationControl.Project = null;
            this.multiDocumentationControl.Size = new System.Drawing.Size(441, 396);
            this.multiDocumentationControl.TabIndex = 0;
            this.multiDocumentationControl.FormattedTextChanged += new ElleRen.Controls.FormattedTextEditor.FormattedTextChangedEventHandler(this.DocumentationControl_FormattedTextChanged);
            //
            // associatedDiagramsTabPage
            //
            this.associatedDiagramsTabPage.Location = new System.Drawing.Point(4, 22);
            this.associatedDiagramsTabPage.Name = "associatedDiagramsTabPage";
            this.associatedDiagramsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.associatedDiagramsTabPage.Size = new System.Drawing.Size(447, 402);
            this.associatedDiagramsTabPage.TabIndex = 2;
            this.associatedDiagramsTabPage.Text = "##AssociatedDiagrams";
            this.associatedDiagramsTabPage.UseVisualStyleBackColor = true;
            //
            // taggedValuesTabPage
            //
            this.taggedValuesTabPage.Controls.Add(this.taggedValuesControl);
            this.taggedValuesTabPage.Location = new System.Drawing.Point(4, 22);
            this.taggedValuesTabPage.Name = "taggedValuesTabPage";
            this.taggedValuesTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.taggedValuesTabPage.Size = new System.Drawing.Size(447, 402);
            this.taggedValuesTabPage.TabIndex = 3;
            this.taggedValuesTabPage.Text = "##TaggedValues";
            this.taggedValuesTabPage.UseVisualStyleBackColor = true;
            //
            // taggedValuesControl
            //
            this.taggedValuesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taggedValuesControl.Location = new System.Drawing.Point(3, 3);
            this.taggedValuesControl.Name = "taggedValuesControl";
            this.taggedValuesControl.Project = null;
            this.taggedValuesControl.Size = new System.Drawing.Size(441, 396);
            this.taggedValuesControl.TabIndex = 1;
            this.taggedValuesControl.TaggedValuesChanged += new System.EventHandler(this.TaggedValuesControl_TaggedValuesChanged);
            //
            // cancelButton
            //
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(392, 446);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            //
            // okButton
            //
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(311, 446);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "%%Buttons.OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            //
            // panel
            //
            this.panel.Controls.Add(this.chooseStereotypesButton);
            this.panel.Controls.Add(this.valueTextBox);
            this.panel.Controls.Add(this.stereotypeComboBox);
            this.panel.Controls.Add(this.nameLabel);
            this.panel.Controls.Add(this.stereotypesLabel);
            this.panel.Controls.Add(this.nameTextBox);
            this.panel.Controls.Add(this.hyperLinkTextBox);
            this.panel.Controls.Add(this.valueLabel);
            this.panel.Controls.Add(this.hyperlinkUrlLabel);
            this.panel.Controls.Add(this.customIDLabel);
            this.panel.Controls.Add(this.browseButton);
            this.panel.Controls.Add(this.customIDTextBox);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(3, 3);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(441, 396);
            this.panel.TabIndex = 3;
            //
            // EnumerationItemEditorForm
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(479, 481);
            this.Controls.Add(this.mainTabControl);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(495, 519);
            this.Name = "EnumerationItemEditorForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Enumeration Item Editor";
            this.mainTabControl.ResumeLayout(false);
            this.generalTabPage.ResumeLayout(false);
            this.documentationTabPage.ResumeLayout(false);
            this.taggedValuesTabPage.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
