/*
 * Edits one AttributeField of a Project through a tabbed dialog. The constructor builds the
 * controls, sets the tab alignment from settings, adds the associated-diagrams control and loads
 * source code for attribute.Property. OnLoad then calls BindData once to copy the attribute's
 * values into the controls and reset change tracking. Edit handlers report changes through
 * NotifyChange. GetSaveCommand turns the current control state into one CombinedCommand without
 * applying it; GetState and SetState use that command and the control values to snapshot and
 * restore the dialog, and stereotype changes add default tagged values for the attribute's type
 * name.
 */
using GarreTix;
using GarreTix.Controls;
using GarreTix.Controls.Base;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Dialogs;
using ElleRen.Dialogs.Properties;
using ElleRen.Dialogs.Properties.ModelPart;
using ElleRen.Types;

namespace ElleRen.Dialogs.Properties.Fields;

public partial class AttributeEditorForm : DialogForm, IRestorableDialog, IPropertiesDialog
{
    /// <summary>
    /// The constructor passes this to the associated-diagrams control, and BindTaggedValues passes
    /// it to the tagged-values control at bind time; assigning Project later repeats neither step.
    /// </summary>
    private Project project;
    /// <summary>
    /// BindData does nothing while this is null, but the constructor, GetSaveCommand and GetState
    /// all dereference it, so it must be set before they run.
    /// </summary>
    private AttributeField attribute;

    public override bool AskOnCloseIfChanged => true;

    public override string CloseConfirmationDialogLocalizationKey => "CloseItemPropertiesDialog";

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Project Project
    {
        get { return this.project; }
        set { this.project = value; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public AttributeField Attribute
    {
        get { return this.attribute; }
        set { this.attribute = value; }
    }

    /// <summary>
    /// The setter casts with "as", so any value that is not an AttributeField sets the field to
    /// null.
    /// </summary>
    object IPropertiesDialog.EditedItem
    {
        get { return this.attribute; }
        set { this.attribute = value as AttributeField; }
    }

    #region Constructors

    /// <summary>
    /// The attribute must not be null, because attribute.Property is read here. InitializeComponent
    /// must run first because it creates every designer field used below.
    /// </summary>
    public AttributeEditorForm(Project project, AttributeField attribute)
        : base()
    {
        this.InitializeComponent();
        this.project = project;
        this.attribute = attribute;
        // Only the Top setting gives top tabs; any other setting value puts the tabs on the left.
        if (ElleRen.Properties.Settings.Default.PropertiesTabsPosition == GarreTix.Controls.CustomTabControl.TabsPosition.Top)
            this.mainTabControl.Alignment = TabAlignment.Top;
        else
            this.mainTabControl.Alignment = TabAlignment.Left;
        // This control takes the form and project in its constructor, so it is created here rather
        // than in the designer, and fills the otherwise empty tab page.
        this.associatedDiagramsControl = new AssociatedDiagramsControl(this, this.project);
        this.associatedDiagramsTabPage.Controls.Add( this.associatedDiagramsControl );
        this.associatedDiagramsControl.Dock = DockStyle.Fill;

        propertySourceCodeControl.Element = attribute.Property;
        propertySourceCodeControl.LoadSourceCodeOwner(attribute.Property);
        // Runs after every control, including the one added in code, is in place.
        this.InitializeScalingAndTheme();
    }

    #endregion

    #region Service Methods

    /// <summary>
    /// Set on the first paint of the name box so focus is moved there only once; later paints leave
    /// focus where the user put it.
    /// </summary>
    bool firstControlFocusSet = false;

    private void NameTextBox_Paint(object sender, PaintEventArgs e)
    {
        if (!this.firstControlFocusSet)
        {
            this.firstControlFocusSet = true;
            this.nameTextBox.Select();
        }
    }

    /// <summary>
    /// Raises the Load event.
    /// </summary>
    /// <param name="e">An EventArgs that contains the event data.</param>
    protected override void OnLoad(System.EventArgs e)
    {
        // Padding and scale are applied before BindData sets ModelElement. The designer leaves
        // SuppressLayoutUpdate true, and it is released only after base.OnLoad. MinimumLabelWidth
        // takes customIDTextBox.Left (106 in the designer layout), which lines up the page's
        // editors with the text boxes above it.
        this.elementPropertyPage.Padding = new Padding(5, 0, 10, 0 );
        this.elementPropertyPage.UpdateScale(this.DeviceDpi);
        this.BindData();
        base.OnLoad(e);
        this.elementPropertyPage.SuppressLayoutUpdate = false;
        this.elementPropertyPage.MinimumLabelWidth = this.customIDTextBox.Left;
    }

    protected override void OnActivated(System.EventArgs e)
    {
        base.OnActivated(e);
    }

    /// <summary>
    /// Binds the dialog to the current data.
    /// </summary>
    private void BindData()
    {
        // OnLoad and SetState both call this method. The flag keeps a later OnLoad from
        // overwriting values that SetState has already restored. The flag is set only when an
        // attribute is present, so a null attribute lets the next call try again.
        if (isBound)
            return;

        if (this.attribute != null)
        {
            this.nameTextBox.Text = this.attribute.Name;
            this.customIDTextBox.Text = this.attribute.CustomID;
            this.hyperLinkTextBox.Text = this.attribute.HyperLink;
            this.associatedDiagramsControl.SetAssociatedDiagrams(this.attribute.AssociatedDiagrams);

            this.elementPropertyPage.ModelElement = this.attribute.Property;

            this.multiDocumentationControl.SetDocumentationsFrom(this.attribute, null);
            this.stereotypeComboBox.EditedItem = this.attribute;
            
            BindTaggedValues();

            // Setting the text boxes above raises their TextChanged handlers and so NotifyChange.
            // Resetting here makes the bound values the baseline for later change checks.
            this.ResetChangeChecking();

            this.stylePicker.LoadStyle(this.attribute);

            this.isBound = true;
        }
    }

    /// <summary>
    /// The tagged values are copied into a new list, so edits in the control do not touch the
    /// attribute's own list before the save command runs. A null list skips the copy. Defaults for
    /// the type name and the current stereotypes are added afterwards.
    /// </summary>
    private void BindTaggedValues()
    {
        this.taggedValuesControl.Project = this.project;
        if (this.attribute.TaggedValues != null)
        {
            this.taggedValuesControl.TaggedValues = new List<TaggedValue>(this.attribute.TaggedValues);
        }
        this.taggedValuesControl.AddDefaultTaggedValues(this.attribute.TypeName, this.attribute.Stereotypes);
    }

    private void okButton_Click(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Only builds commands from the current control values; nothing is applied here. Rename, style
    /// and associated diagrams take the attribute itself, while the other commands target
    /// attribute.Property. Everything is wrapped in one CombinedCommand named "SetAttribute".
    /// GetState also calls this method.
    /// </summary>
    public Command GetSaveCommand()
    {
        List<Command> commands = new List<Command>();
        commands.Add(new RenameCommand(this.attribute, this.attribute, this.nameTextBox.Text));
        commands.Add(new SetCustomIDCommand(this.attribute.Property, this.customIDTextBox.Text));
        commands.Add(new SetHyperLinkCommand(this.attribute.Property, this.hyperLinkTextBox.Text));
        commands.Add(this.multiDocumentationControl.GetCombinedChangeCommand(this.attribute.Property));
        commands.Add(this.elementPropertyPage.GetSaveCommand());
        commands.Add(this.stylePicker.GetStyleCommand(attribute));
        commands.Add(this.stereotypeComboBox.GetChangeCommand());
        commands.Add(this.taggedValuesControl.GetTaggedValuesCommand(this.attribute.Property));
        commands.Add(propertySourceCodeControl.GetSourceCodeSaveCommand(this.attribute.Property));

        commands.Add( this.associatedDiagramsControl.GetSaveCommand( attribute ) );
        return new CombinedCommand("SetAttribute", commands);
    }

    #endregion  


       #region IPropertiesDialog Members

        /// <summary>
        /// Key under which this form's localized texts are looked up.
        /// </summary>
        public override string LocalizedFormName { get { return "UmlAttributeEditorForm"; } }

        public override SpecializedLocalizer ApplyLocalization()
        {
            var localizer = base.ApplyLocalization();
            return localizer;
        }
        #endregion

        #region IPropertiesDialog Members

        private bool isBound = false;
        private AssociatedDiagramsControl associatedDiagramsControl;


        private void StereotypesControl_StereotypesChanged(object sender, System.EventArgs e)
        {
            if (this.attribute != null)
                this.taggedValuesControl.AddDefaultTaggedValues(attribute.TypeName, this.stereotypeComboBox.GetAppliedStereotypes().ToArray());
            NotifyChange();
        }

        /// <summary>
        /// Each text, check, combo, documentation and tagged-value handler below only forwards to
        /// NotifyChange.
        /// </summary>
        private void NameTextBox_TextChanged(object sender, System.EventArgs e)
        {
            this.NotifyChange();
        }

        private void CustomIDTextBox_TextChanged(object sender, System.EventArgs e)
        {
            this.NotifyChange();
        }

        private void VisibilityComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.NotifyChange();
        }

        private void DefaultValueComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.NotifyChange();
        }

        private void MultiplicityComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.NotifyChange();
        }

        private void OrderingComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.NotifyChange();
        }

        private void UniquenessComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.NotifyChange();
        }

        private void ConstraintTextBox_TextChanged(object sender, System.EventArgs e)
        {
            this.NotifyChange();
        }

        private void RedefinesComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.NotifyChange();
        }

        private void SubsetsComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.NotifyChange();
        }

        private void AbstractCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            this.NotifyChange();
        }

        private void IdCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            this.NotifyChange();
        }

        private void VirtualCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            this.NotifyChange();
        }

        private void ReadOnlyCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            this.NotifyChange();
        }

        private void StaticCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            this.NotifyChange();
        }

        private void UnionCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            this.NotifyChange();
        }

        private void DerivedCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            this.NotifyChange();
        }

        private void SequenceCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            this.NotifyChange();
        }

        private void DocumentationControl_FormattedTextChanged(object sender, System.EventArgs e)
        {
            this.NotifyChange();
        }

        private void TaggedValuesControl_TaggedValuesChanged(object sender, System.EventArgs e)
        {
            this.NotifyChange();
        }

        private void TypePicker_TypeChanged(object sender, System.EventArgs e)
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

        /// <summary>
        /// The save command is built at snapshot time, so it reflects the controls as they are now.
        /// The "Type" retriever looks up the property page's saved PropertiesEditorResult by the
        /// control's Name and reads its "Type" entry. VisibilityName maps a VisibilityType to its
        /// Name and yields null when there is no value.
        /// </summary>
        public DialogState GetState()
        {
            var state = new DialogState(this.attribute);
            state.SaveCommand = this.GetSaveCommand();
            state.SaveValue(this.nameTextBox);
            state.SaveValue(this.customIDTextBox);
            state.SaveValue(this.elementPropertyPage);
            state.SaveValue(this.stereotypeComboBox);
            state.SaveValue(this.multiDocumentationControl);
            state.SaveValue(this.taggedValuesControl);
            state.SaveValue(this.stylePicker);
            state.SaveValue(this.propertySourceCodeControl);

            state.AddSimpleValueRetriever("Name", this.nameTextBox);
            state.AddSimpleValueRetriever("Type", x => ((PropertiesEditorResult)x[elementPropertyPage.Name]).Values["Type"] );
            state.AddSimpleValueRetriever( "VisibilityName", elementPropertyPage, "Visibility", x => ((VisibilityType)x)?.Name );
            state.AddSimpleValueRetriever("DefaultValue", elementPropertyPage, "DefaultValue");
            state.AddSimpleValueRetriever("Multiplicity", elementPropertyPage, "Multiplicity");

            state.AddSimpleValueRetriever("IsStatic", elementPropertyPage, "IsStatic");
            return state;
        }

        /// <summary>
        /// Name and CustomID come straight from their text boxes; every other field name is passed
        /// on to the property page.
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
                    return this.elementPropertyPage.GetValueExtractor(fieldName);
            }
        }

        /// <summary>
        /// BindData runs first, so the controls hold the attribute's values and isBound is set.
        /// RestoreTo then overwrites them with the saved state, and the later OnLoad skips
        /// rebinding.
        /// </summary>
        public void SetState(DialogState state)
        {
            this.BindData();
            state.RestoreTo(this);
        }

        /// <summary>
        /// A chosen file path replaces the hyperlink text, and the TextChanged handler reports the
        /// change. Cancelling leaves the text as it was.
        /// </summary>
        private void BrowseButton_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "All Files (*.*)|*.*";

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.hyperLinkTextBox.Text = dlg.FileName;
            }
        }

        private void HyperLinkTextBox_TextChanged(object sender, System.EventArgs e)
        {
            this.NotifyChange();
        }

        private void StereotypeComboBox_SelectedItemsChanged(object sender, System.EventArgs e)
        {
            this.NotifyChange();
        }

        #endregion

        /// <summary>
        /// Lets a property page report its edits through the dialog's own change notification.
        /// </summary>
        public void NotifyChange(PropertiesEditorPage page)
        {
            NotifyChange();
        }

        /// <summary>
        /// The dictionary is empty, so GetEditorValue returns null for every key.
        /// </summary>
        public Dictionary<string, object> GetEditorValues()
        {
            return new Dictionary<string, object>() 
            {
            };
        }

        public object GetEditorValue(string key)
        {
            var values = GetEditorValues();
            if (values.ContainsKey(key))
                return values[key];

            return null;
        }

        /// <summary>
        /// The current selections are passed to StereotypesForm by converting each value to a
        /// string and casting it to Stereotype. On OK the combo's selection is replaced with the
        /// form's choice, each item labelled with its name, and the change is processed. Cancel
        /// leaves the selection unchanged. The using block disposes the form in both cases.
        /// </summary>
        private void ChooseStereotypesButton_Click(object sender, System.EventArgs e)
        {
            using (StereotypesForm stereotypesForm = new StereotypesForm(this.attribute, this.stereotypeComboBox.SelectedItems.Select(x => (ElleRen.Core.Projecting.Stereotypes.Stereotype)x.Value.ToString())))
            {
                stereotypesForm.Owner = this;
                if (stereotypesForm.ShowDialog() == DialogResult.OK)
                {
                    var stereotypes = stereotypesForm.SelectedStereotypes;
                    this.stereotypeComboBox.ClearSelectedItems();
                    foreach (var stereotype in stereotypes)
                    {
                        this.stereotypeComboBox.AddSelectedItem(new ElleRen.Controls.MultiValueComboBoxControl.ValueItem(stereotype.Name, stereotype));
                    }

                    ProcessStereotypeChange();
                }
            }
        }

        /// <summary>
        /// Selected values that are already Stereotype objects are used as they are. Any other
        /// value, such as custom text typed into the combo, is converted from its string. The
        /// combo's own SelectedItemsChanged handler only calls NotifyChange, so default tagged
        /// values are refreshed only through this method.
        /// </summary>
        private void ProcessStereotypeChange()
        {
            NotifyChange();
            if (this.attribute != null)
            {
                var stereotypes = this.stereotypeComboBox.SelectedItems.Select(x =>
                {
                    if (x.Value is ElleRen.Core.Projecting.Stereotypes.Stereotype st)
                        return (ElleRen.Core.Projecting.Stereotypes.Stereotype)st;

                    return (ElleRen.Core.Projecting.Stereotypes.Stereotype)x.Value.ToString();
                });
                this.taggedValuesControl.AddDefaultTaggedValues(this.attribute.TypeName, stereotypes.ToArray());
            }
        }
    }
