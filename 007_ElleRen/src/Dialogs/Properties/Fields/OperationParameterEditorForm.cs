/*
 * Runs a modal dialog for editing one operation parameter's name, type, direction, multiplicity,
 * default value, stereotypes, documentation and tagged values. The constructor builds the
 * controls, fills the combo boxes, copies the parameter's current values into them and then resets
 * change tracking, so only later user edits count as changes. Each edit handler calls
 * NotifyChange, which together with AskOnCloseIfChanged lets the base dialog confirm before
 * closing with pending edits. The control values are written back to the parameter in the OK click
 * handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using GarreTix.Controls;
using GarreTix.Controls.Base;
using ElleRen.Controls.MultiValueComboBoxControl;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Dialogs.Properties.Fields
{
    
    /// <summary>
    /// Edits the OperationParameter passed to the constructor in place, inside the project it is
    /// given.
    /// </summary>
    public class OperationParameterEditorForm : DialogForm
    {
        /// <summary>
        /// Handed to the type picker, the default value picker and the tagged values control so
        /// they can look up project elements.
        /// </summary>
        private Project project;
        
        /// <summary>
        /// The object being edited; the OK handler assigns the control values directly to it.
        /// </summary>
        private OperationParameter parameter;

        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.TabControl mainTabControl;
        private System.Windows.Forms.TabPage generalTabPage;
        private System.Windows.Forms.Label visibilityLabel;
        private GarreTix.Controls.ThemedControls.ThemedComboBox directionComboBox;
        private System.Windows.Forms.Label typeLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox nameTextBox;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.TabPage documentationTabPage;
        private ElleRen.Controls.Documentation.MultiDocumentationControl multiDocumentationControl;
        private System.Windows.Forms.TabPage taggedValuesTabPage;
        private TaggedValuesControl taggedValuesControl;
        private System.Windows.Forms.Label multiplicityLabel;
        private GarreTix.Controls.ThemedControls.ThemedComboBox multiplicityComboBox;
        private ElleRen.Controls.ReferencePicker.ElementReferenceBox defaultValuePicker;
        private ElleRen.Dialogs.Properties.TypePicker typePicker;
        private System.Windows.Forms.Button chooseStereotypesButton;
        private StereotypeComboBox stereotypeComboBox;
        private System.Windows.Forms.Label stereotypesLabel;
        private System.Windows.Forms.Panel panel;
        
        /// <summary>
        /// Makes NameTextBox_Paint move focus only on the first paint, not on every repaint.
        /// </summary>
        private bool firstControlFocusSet = false;
        
        /// <summary>
        /// Returning true makes the base dialog ask for confirmation on close when NotifyChange has
        /// been called since the last ResetChangeChecking.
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
            get => "CloseItemPropertiesDialog";
        }
        
        public override string LocalizedFormName
        {
            get => "OperationParameterEditor";
        }
        /// <summary>
        /// Hidden keeps the designer from serializing this property into InitializeComponent. The
        /// setter only swaps the field and does not rebind the controls.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OperationParameter Parameter
        {
            get
            {
                return parameter;
            }
            set
            {
                parameter = value;
            }
        }
        private IContainer components = null;
        /// <summary>
        /// Order matters: the controls must exist before tab alignment and theming are applied, and
        /// the combo boxes must be filled before BindData selects the parameter's direction among
        /// their items. BindData finishes with ResetChangeChecking, so change events raised while
        /// binding are not counted as edits.
        /// </summary>
        public OperationParameterEditorForm(Project project, OperationParameter parameter)
        {
            InitializeComponent();
            this.project = project;
            this.parameter = parameter;
            if (ElleRen.Properties.Settings.Default.PropertiesTabsPosition == GarreTix.Controls.CustomTabControl.TabsPosition.Top)
            {
                mainTabControl.Alignment = TabAlignment.Top;
            }
            else
            {
                mainTabControl.Alignment = TabAlignment.Bottom;
            }
            this.InitializeScalingAndTheme();
            InitializeComboBoxes();
            BindData();
        }
        
        /// <summary>
        /// Focus is set from the first paint because the text box is only visible then, and a
        /// control can take focus only once it is shown.
        /// </summary>
        private void NameTextBox_Paint(object sender, PaintEventArgs e)
        {
            if (!firstControlFocusSet)
            {
                firstControlFocusSet = true;
                nameTextBox.Select();
            }
        }
        
        private void InitializeComboBoxes()
        {
            InitializationHelper.InitializeMultiplicity(multiplicityComboBox);
            InitializationHelper.InitializeDirections(directionComboBox);
            // Subscribed here, before BindData assigns SelectedType.
            typePicker.TypeChanged += TypePicker_TypeChanged;
            typePicker.Project = project;
            
            defaultValuePicker.Project = project;
        }
        
        /// <summary>
        /// Narrows the default value picker to the newly chosen type and counts the type switch as
        /// an edit.
        /// </summary>
        private void TypePicker_TypeChanged(object sender, EventArgs e)
        {
            defaultValuePicker.TypeFilter = typePicker.SelectedType;
            this.NotifyChange();
        }
        
        private void BindData()
        {
            nameTextBox.Text = parameter.Name;
            typePicker.SelectedType = parameter.Type;
            multiplicityComboBox.Text = parameter.Multiplicity;
            this.directionComboBox.SetSelectedObjectItemValue(parameter.Direction);
            // A stored reference takes precedence; the plain default value text is shown only when
            // there is no reference.
            if (parameter.DefaultValueReference != null)
            {
                defaultValuePicker.SelectedReference = parameter.DefaultValueReference;
            }
            else
            {
                defaultValuePicker.Text = parameter.DefaultValue;
            }
            this.multiDocumentationControl.SetDocumentationsFrom(parameter, null);
            this.stereotypeComboBox.EditedItem = parameter;
            BindTaggedValues();
            ResetChangeChecking();
        }

        private void BindTaggedValues()
        {
            taggedValuesControl.Project = project;
            // A copy is handed over, so edits in the control leave the parameter's own list
            // unchanged until OK replaces it through SetTaggedValues.
            taggedValuesControl.TaggedValues = new List<TaggedValue>(parameter.TaggedValues);
            // No stereotypes are passed at this point. The stereotype handlers below repeat this
            // call with the applied stereotypes once the selection changes.
            taggedValuesControl.AddDefaultTaggedValues(parameter.TypeName, null);
        }

        /// <summary>
        /// Runs on OK, and because okButton has DialogResult OK, the dialog closes after this
        /// handler returns.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            this.parameter.Name = this.nameTextBox.Text;
            this.parameter.Type = typePicker.SelectedType;
            parameter.SetTaggedValues(taggedValuesControl.TaggedValues);
            this.parameter.Multiplicity = this.multiplicityComboBox.Text;
            this.stereotypeComboBox.ApplyStereotypes();
            // A selected reference wins over typed text. The reference is cast with 'as', so one
            // that is not an EnumerationItemField is stored as null.
            if (defaultValuePicker.SelectedReference == null)
            {
                this.parameter.DefaultValue = defaultValuePicker.UnresolvedText;
            }
            else
            {
                this.parameter.DefaultValueReference = defaultValuePicker.SelectedReference as EnumerationItemField;
            }
            // The direction is only assigned when the selected item is an ObjectComboItem;
            // otherwise the parameter keeps its current direction.
            if (this.directionComboBox.SelectedItem is ObjectComboItem)
            {
                this.parameter.Direction = (ParameterDirectionType)((ObjectComboItem)this.directionComboBox.SelectedItem).ObjectItem;
            }
            // Documentation is applied as a single combined command; a null result means nothing
            // is executed.
            var command = multiDocumentationControl.GetCombinedChangeCommand(parameter);
            command?.Execute();
        }

        private void NameTextBox_TextChanged(object sender, System.EventArgs e)
        {
            this.NotifyChange();
        }

        private void DirectionComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.NotifyChange();
        }

        private void DefaultValueComboBox_ReferenceSelected(object sender, System.EventArgs e)
        {
            this.NotifyChange();
        }

        private void MultiplicityComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.NotifyChange();
        }

        private void DefaultValueComboBox_TextChanged(object sender, System.EventArgs e)
        {
            this.NotifyChange();
        }

        private void MultiplicityComboBox_TextChanged(object sender, System.EventArgs e)
        {
            this.NotifyChange();
        }

        private void DocumentationControl_FormattedTextChanged(object sender, System.EventArgs e)
        {
            this.NotifyChange();
        }

        private void TaggedValuesControl_TaggedValuesChanged(object sender, EventArgs e)
        {
            this.NotifyChange();
        }

        /// <summary>
        /// Refreshes the default tagged values for the newly applied stereotypes before flagging
        /// the change.
        /// </summary>
        private void StereotypeComboBox_SelectedItemsChanged(object sender, System.EventArgs e)
        {

            if (parameter != null)
            {
                taggedValuesControl.AddDefaultTaggedValues(parameter.TypeName, stereotypeComboBox.GetAppliedStereotypes().ToArray());
            }
            this.NotifyChange();
        }

        private void ChooseStereotypesButton_Click(object sender, EventArgs e)
        {
            // The stereotypes currently selected in the combo box are converted from each value's
            // string form so the chooser dialog opens with them preselected.
            using (var form = new StereotypesForm(this.parameter, this.stereotypeComboBox.SelectedItems.Select(x => (Stereotype)x.Value.ToString())))
            {
                form.Owner = this;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    var stereotypes = form.SelectedStereotypes;
                    // The combo box selection is cleared and rebuilt so it matches exactly what
                    // the chooser returned, with each item labelled by the stereotype's name.
                    this.stereotypeComboBox.ClearSelectedItems();
                    foreach(var item in stereotypes)
                    {
                        this.stereotypeComboBox.AddSelectedItem(new ValueItem(item.Name, item));
                    }
                    ProcessStereotypeChange();
                }
            }
        }

        private void ProcessStereotypeChange()
        {
            this.NotifyChange();
            if (parameter != null)
            {
                // Values that are already a Stereotype are used as they are; any other value is
                // converted from its string form.
                var appliedStereotypes = stereotypeComboBox.SelectedItems.Select(x => x.Value as Stereotype ?? (Stereotype)x.Value.ToString());
                taggedValuesControl.AddDefaultTaggedValues(parameter.TypeName, appliedStereotypes.ToArray());
            }
        }
        
        /// <summary>
        /// Releases the designer component container, if any, before the base form disposes its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Creates and positions all controls and wires the change handlers above. Layout is
        /// suspended while the children are added and resumed at the end, so it is calculated once.
        /// </summary>
        private void InitializeComponent()
        {
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.generalTabPage = new System.Windows.Forms.TabPage();
            this.panel = new System.Windows.Forms.Panel();
            this.chooseStereotypesButton = new System.Windows.Forms.Button();
            this.nameTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.stereotypeComboBox = new ElleRen.Dialogs.Properties.StereotypeComboBox();
            this.typePicker = new ElleRen.Dialogs.Properties.TypePicker();
            this.stereotypesLabel = new System.Windows.Forms.Label();
            this.defaultValuePicker = new ElleRen.Controls.ReferencePicker.ElementReferenceBox();
            this.multiplicityLabel = new System.Windows.Forms.Label();
            this.nameLabel = new System.Windows.Forms.Label();
            this.multiplicityComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.typeLabel = new System.Windows.Forms.Label();
            this.visibilityLabel = new System.Windows.Forms.Label();
            this.directionComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.documentationTabPage = new System.Windows.Forms.TabPage();
            this.multiDocumentationControl = new ElleRen.Controls.Documentation.MultiDocumentationControl();
            this.taggedValuesTabPage = new System.Windows.Forms.TabPage();
            this.taggedValuesControl = new TaggedValuesControl();
            this.mainTabControl.SuspendLayout();
            this.generalTabPage.SuspendLayout();
            this.panel.SuspendLayout();
            this.documentationTabPage.SuspendLayout();
            this.taggedValuesTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(281, 347);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "%%Buttons.OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(362, 347);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // mainTabControl
            // 
            this.mainTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mainTabControl.Controls.Add(this.generalTabPage);
            this.mainTabControl.Controls.Add(this.documentationTabPage);
            this.mainTabControl.Controls.Add(this.taggedValuesTabPage);
            this.mainTabControl.Location = new System.Drawing.Point(12, 12);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.Size = new System.Drawing.Size(425, 329);
            this.mainTabControl.TabIndex = 0;
            // 
            // generalTabPage
            // 
            this.generalTabPage.Controls.Add(this.panel);
            this.generalTabPage.Location = new System.Drawing.Point(4, 22);
            this.generalTabPage.Name = "generalTabPage";
            this.generalTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.generalTabPage.Size = new System.Drawing.Size(417, 303);
            this.generalTabPage.TabIndex = 0;
            this.generalTabPage.Text = "##General";
            this.generalTabPage.UseVisualStyleBackColor = true;
            // 
            // panel
            // 
            this.panel.Controls.Add(this.chooseStereotypesButton);
            this.panel.Controls.Add(this.nameTextBox);
            this.panel.Controls.Add(this.stereotypeComboBox);
            this.panel.Controls.Add(this.typePicker);
            this.panel.Controls.Add(this.stereotypesLabel);
            this.panel.Controls.Add(this.defaultValuePicker);
            this.panel.Controls.Add(this.multiplicityLabel);
            this.panel.Controls.Add(this.nameLabel);
            this.panel.Controls.Add(this.multiplicityComboBox);
            this.panel.Controls.Add(this.typeLabel);
            this.panel.Controls.Add(this.visibilityLabel);
            this.panel.Controls.Add(this.directionComboBox);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(3, 3);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(411, 297);
            this.panel.TabIndex = 12;
            // 
            // chooseStereotypesButton
            // 
            this.chooseStereotypesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chooseStereotypesButton.Location = new System.Drawing.Point(383, 63);
            this.chooseStereotypesButton.Name = "chooseStereotypesButton";
            this.chooseStereotypesButton.Size = new System.Drawing.Size(25, 24);
            this.chooseStereotypesButton.TabIndex = 6;
            this.chooseStereotypesButton.Text = "...";
            this.chooseStereotypesButton.UseVisualStyleBackColor = true;
            this.chooseStereotypesButton.Click += new System.EventHandler(this.ChooseStereotypesButton_Click);
            // 
            // nameTextBox
            // 
            this.nameTextBox.AcceptsReturn = false;
            this.nameTextBox.AcceptsTab = false;
            this.nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this.nameTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.nameTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.nameTextBox.AutoHeight = false;
            this.nameTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.nameTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.nameTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.nameTextBox.Lines = new string[0];
            this.nameTextBox.Location = new System.Drawing.Point(101, 3);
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
            this.nameTextBox.Size = new System.Drawing.Size(307, 24);
            this.nameTextBox.TabIndex = 1;
            this.nameTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.nameTextBox.UseDefaultTheme = true;
            this.nameTextBox.UseSystemPasswordChar = false;
            this.nameTextBox.UseSystemTheme = true;
            this.nameTextBox.WordWrap = true;
            this.nameTextBox.TextChanged += new System.EventHandler(this.NameTextBox_TextChanged);
            this.nameTextBox.Paint += new System.Windows.Forms.PaintEventHandler(this.NameTextBox_Paint);
            // 
            // stereotypeComboBox
            // 
            this.stereotypeComboBox.AllowCustomValues = true;
            this.stereotypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this.stereotypeComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.stereotypeComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.stereotypeComboBox.EditedItem = null;
            this.stereotypeComboBox.ItemOffset = 3;
            this.stereotypeComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.stereotypeComboBox.Location = new System.Drawing.Point(101, 63);
            this.stereotypeComboBox.Name = "stereotypeComboBox";
            this.stereotypeComboBox.Padding = new System.Windows.Forms.Padding(2);
            this.stereotypeComboBox.ShowBorder = true;
            this.stereotypeComboBox.Size = new System.Drawing.Size(276, 24);
            this.stereotypeComboBox.TabIndex = 5;
            this.stereotypeComboBox.UseDefaultTheme = true;
            this.stereotypeComboBox.SelectedItemsChanged += new System.EventHandler(this.StereotypeComboBox_SelectedItemsChanged);
            // 
            // typePicker
            // 
            this.typePicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this.typePicker.DefaultValueComboBox = null;
            this.typePicker.Location = new System.Drawing.Point(101, 33);
            this.typePicker.Name = "typePicker";
            this.typePicker.Project = null;
            this.typePicker.SelectedType = null;
            this.typePicker.Size = new System.Drawing.Size(307, 24);
            this.typePicker.TabIndex = 3;
            // 
            // stereotypesLabel
            // 
            this.stereotypesLabel.AutoSize = true;
            this.stereotypesLabel.Location = new System.Drawing.Point(3, 69);
            this.stereotypesLabel.Name = "stereotypesLabel";
            this.stereotypesLabel.Size = new System.Drawing.Size(77, 13);
            this.stereotypesLabel.TabIndex = 4;
            this.stereotypesLabel.Text = "##Stereotypes";

            // 
            // defaultValuePicker
            // 
            this.defaultValuePicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this.defaultValuePicker.Label = "##DefaultValue";
            this.defaultValuePicker.Location = new System.Drawing.Point(6, 120);
            this.defaultValuePicker.Name = "defaultValuePicker";
            this.defaultValuePicker.ReferenceBoxOffset = 95;
            this.defaultValuePicker.ReferenceName = "";
            this.defaultValuePicker.References = null;
            this.defaultValuePicker.SelectedReference = null;
            this.defaultValuePicker.Size = new System.Drawing.Size(402, 24);
            this.defaultValuePicker.TabIndex = 9;
            this.defaultValuePicker.TypeFilter = null;
            this.defaultValuePicker.UnknownElementBehavior = ElleRen.Controls.ReferencePicker.UnknownElementBehavior.CreateNewElement;
            this.defaultValuePicker.TextChanged += new System.EventHandler(this.DefaultValueComboBox_TextChanged);
            // 
            // multiplicityLabel
            // 
            this.multiplicityLabel.AutoSize = true;
            this.multiplicityLabel.Location = new System.Drawing.Point(3, 153);
            this.multiplicityLabel.Name = "multiplicityLabel";
            this.multiplicityLabel.Size = new System.Drawing.Size(69, 13);
            this.multiplicityLabel.TabIndex = 10;
            this.multiplicityLabel.Text = "##Multiplicity";
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(3, 6);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(49, 13);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "##Name";
            // 
            // multiplicityComboBox
            // 
            this.multiplicityComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this.multiplicityComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.multiplicityComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.multiplicityComboBox.AutoHeight = true;
            this.multiplicityComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.multiplicityComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.multiplicityComboBox.ButtonSize = 20;
            this.multiplicityComboBox.CustomItemDrawing = false;
            this.multiplicityComboBox.DataSource = null;
            this.multiplicityComboBox.DisplayMember = null;
            this.multiplicityComboBox.DropDownHeight = 0;
            this.multiplicityComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.Resizable;
            this.multiplicityComboBox.DropDownWidth = 0;
            this.multiplicityComboBox.ItemCreationFunc = null;
            this.multiplicityComboBox.ItemHeight = null;
            this.multiplicityComboBox.ItemOffset = 3;
            this.multiplicityComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.multiplicityComboBox.Location = new System.Drawing.Point(101, 150);
            this.multiplicityComboBox.MaxDropDownItems = 10;
            this.multiplicityComboBox.MaxLength = 32767;
            this.multiplicityComboBox.Name = "multiplicityComboBox";
            this.multiplicityComboBox.SelectedIndex = -1;
            this.multiplicityComboBox.SelectedItem = null;
            this.multiplicityComboBox.SelectedListItem = null;
            this.multiplicityComboBox.SelectedValue = null;
            this.multiplicityComboBox.SelectionLength = 0;
            this.multiplicityComboBox.SelectionStart = 0;
            this.multiplicityComboBox.ShowBorder = true;
            this.multiplicityComboBox.Size = new System.Drawing.Size(307, 21);
            this.multiplicityComboBox.TabIndex = 11;
            this.multiplicityComboBox.UseDefaultTheme = true;
            this.multiplicityComboBox.UseSystemTheme = true;
            this.multiplicityComboBox.ValueMember = null;
            this.multiplicityComboBox.SelectedIndexChanged += new System.EventHandler(this.MultiplicityComboBox_SelectedIndexChanged);
            this.multiplicityComboBox.TextChanged += new System.EventHandler(this.MultiplicityComboBox_TextChanged);

            // 
            // typeLabel
            // 
            this.typeLabel.AutoSize = true;
            this.typeLabel.Location = new System.Drawing.Point(3, 36);
            this.typeLabel.Name = "typeLabel";
            this.typeLabel.Size = new System.Drawing.Size(45, 13);
            this.typeLabel.TabIndex = 2;
            this.typeLabel.Text = "##Type";
            // 
            // visibilityLabel
            // 
            this.visibilityLabel.AutoSize = true;
            this.visibilityLabel.Location = new System.Drawing.Point(2, 96);
            this.visibilityLabel.Name = "visibilityLabel";
            this.visibilityLabel.Size = new System.Drawing.Size(63, 13);
            this.visibilityLabel.TabIndex = 7;
            this.visibilityLabel.Text = "##Direction";
            // 
            // directionComboBox
            // 
            this.directionComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this.directionComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.directionComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.directionComboBox.AutoHeight = true;
            this.directionComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.directionComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.directionComboBox.ButtonSize = 20;
            this.directionComboBox.CustomItemDrawing = false;
            this.directionComboBox.DataSource = null;
            this.directionComboBox.DisplayMember = null;
            this.directionComboBox.DropDownHeight = 0;
            this.directionComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
            this.directionComboBox.DropDownWidth = 0;
            this.directionComboBox.ItemCreationFunc = null;
            this.directionComboBox.ItemHeight = null;
            this.directionComboBox.ItemOffset = 3;
            this.directionComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.directionComboBox.Location = new System.Drawing.Point(101, 93);
            this.directionComboBox.MaxDropDownItems = 10;
            this.directionComboBox.MaxLength = 32767;
            this.directionComboBox.Name = "directionComboBox";
            this.directionComboBox.SelectedIndex = -1;
            this.directionComboBox.SelectedItem = null;
            this.directionComboBox.SelectedListItem = null;
            this.directionComboBox.SelectedValue = null;
            this.directionComboBox.SelectionLength = 0;
            this.directionComboBox.SelectionStart = 0;
            this.directionComboBox.ShowBorder = true;
            this.directionComboBox.Size = new System.Drawing.Size(307, 21);
            this.directionComboBox.TabIndex = 8;
            this.directionComboBox.UseDefaultTheme = true;
            this.directionComboBox.UseSystemTheme = true;
            this.directionComboBox.ValueMember = null;
            this.directionComboBox.SelectedIndexChanged += new System.EventHandler(this.DirectionComboBox_SelectedIndexChanged);
            // 
            // documentationTabPage
            // 
            this.documentationTabPage.Controls.Add(this.multiDocumentationControl);
            this.documentationTabPage.Location = new System.Drawing.Point(4, 22);
            this.documentationTabPage.Name = "documentationTabPage";
            this.documentationTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.documentationTabPage.Size = new System.Drawing.Size(417, 303);
            this.documentationTabPage.TabIndex = 2;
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
            this.multiDocumentationControl.Size = new System.Drawing.Size(411, 297);
            this.multiDocumentationControl.TabIndex = 0;
            this.multiDocumentationControl.FormattedTextChanged += new ElleRen.Controls.FormattedTextEditor.FormattedTextChangedEventHandler(this.DocumentationControl_FormattedTextChanged);
            // 
            // taggedValuesTabPage
            // 
            this.taggedValuesTabPage.Controls.Add(this.taggedValuesControl);
            this.taggedValuesTabPage.Location = new System.Drawing.Point(4, 22);
            this.taggedValuesTabPage.Name = "taggedValuesTabPage";
            this.taggedValuesTabPage.Size = new System.Drawing.Size(417, 303);
            this.taggedValuesTabPage.TabIndex = 4;
            this.taggedValuesTabPage.Text = "##TaggedValues";
            this.taggedValuesTabPage.UseVisualStyleBackColor = true;
            // 
            // taggedValuesControl
            // 
            this.taggedValuesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taggedValuesControl.Location = new System.Drawing.Point(0, 0);
            this.taggedValuesControl.Name = "taggedValuesControl";
            this.taggedValuesControl.Project = null;
            this.taggedValuesControl.Size = new System.Drawing.Size(417, 303);
            this.taggedValuesControl.TabIndex = 0;
            this.taggedValuesControl.TaggedValuesChanged += new System.EventHandler(this.TaggedValuesControl_TaggedValuesChanged);
            // 
            // OperationParameterEditorForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(449, 382);
            this.Controls.Add(this.mainTabControl);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OperationParameterEditorForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OperationParameterEditor";
            this.mainTabControl.ResumeLayout(false);
            this.generalTabPage.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.documentationTabPage.ResumeLayout(false);
            this.taggedValuesTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
