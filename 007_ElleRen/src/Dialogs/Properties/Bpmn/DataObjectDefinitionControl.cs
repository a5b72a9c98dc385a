/*
 * Edits a BpmnDataObject's collection flag and data state on a properties page. LoadElement copies
 * the item's IsCollection and State into a check box and an ElementReferenceBox. GetSaveCommand
 * reads those controls back into one CombinedCommand. That command holds a collection command,
 * then any command the reference box's Confirm yields, then a state command. Both diagram-element
 * overloads hand off to their model-element twins, except GetSaveCommand, which returns null for a
 * diagram element.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GarreTix;
using GarreTix.Localization;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Commands.PropertiesCommands;
using GarreTix.Common.Commands;

namespace ElleRen.Dialogs.Properties.Bpmn
{
    /// <summary>
    /// The data object definition property editor
    /// </summary>
    public class DataObjectDefinitionControl : PropertiesEditorPage, ILocalizable
    {

        #region Components

        private IContainer components;
        private System.Windows.Forms.CheckBox isCollectionCheckBox;
        /// <summary>
        /// Picks the data state; the constructor limits it to BpmnDataState items.
        /// </summary>
        private ElleRen.Controls.ReferencePicker.ElementReferenceBox stateReferenceBox;

        #endregion

        #region ILocalizable Members

        /// <summary>
        /// Gets the name of the form to localize
        /// </summary>
        public string LocalizedFormName
        {
            // A fixed literal, so renaming the class does not change the localization key.
            get { return "DataObjectDefinitionControl"; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the DataObjectDefinitionControl
        /// </summary>
        public DataObjectDefinitionControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            InitializeComponent();

            // Runs after InitializeComponent so the controls the localizer walks already exist;
            // the returned localizer is discarded here.
            ApplyLocalization();

            // The type and the filter both name BpmnDataState, so new and existing picks in this
            // box stay data states.
            this.stateReferenceBox.NewElementType = typeof(BpmnDataState);
            this.stateReferenceBox.Filter = x => x is BpmnDataState;
        }

        #endregion

        #region ILocalizable Methods

        /// <summary>
        /// Applies localization to the form
        /// </summary>
        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);

            localizer.AutoLocalizeControl(this);

            return localizer;
        }
        #endregion

        /// <summary>
        /// Loads the element into the control.
        /// </summary>
        /// <param name="item">The item.</param>
        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            // A diagram element is edited through its model element, so both overloads share one
            // loading path.
            return LoadElement(item.ModelElement);
        }

        /// <summary>
        /// Loads the element into the control.
        /// </summary>
        /// <param name="item">The item.</param>
        protected override bool LoadElement(IModelElement item)
        {
            // A hard cast: any model element that is not a BpmnDataObject throws
            // InvalidCastException here.
            BpmnDataObject t = (BpmnDataObject)item;

            // The box gets the project from the item itself, not from the project passed to the
            // constructor.
            this.stateReferenceBox.Project = (item as IIdentifiableProjectItem).Project;
            this.stateReferenceBox.SelectedReference = t.State;

            // Changing Checked raises CheckedChanged, so loading a true flag onto an unchecked box
            // also reaches FieldValueChanged.
            this.isCollectionCheckBox.Checked = t.IsCollection;

            // No item is rejected once the cast succeeds.
            return true;
        }

        /// <summary>
        /// Gets the save command.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>A command</returns>
        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // Saving happens only through the model-element overload; this one yields no command.
            return null;
        }

        /// <summary>
        /// Gets the save command.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>A command</returns>
        public override Command GetSaveCommand(ref IModelElement item)
        {
            BpmnDataObject t = (BpmnDataObject)item;
            List<Command> commands = new List<Command>();

            // Added on every save, even when the flag did not change.
            commands.Add(new SetCollectionCommand(t, this.isCollectionCheckBox.Checked));

            // Confirm may hand back a command or null; a non-null one sits in the list ahead of
            // the state command built from the same box.
            Command common = this.stateReferenceBox.Confirm();
            if (common != null)
            {
                commands.Add(common);
            }
            // If nothing is selected or the selection is not a BpmnDataState, `as` gives null and
            // that null is passed as the new state.
            commands.Add(new SetDataStateCommand(t, this.stateReferenceBox.SelectedReference as BpmnDataState));

            return new CombinedCommand("SetDataObjectProperties", commands);
        }

        private void isCollectionCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Auto-generated code
        /// <summary>
        /// Designer layout: the check box sits at the top and the state box 26 pixels down,
        /// stretched left and right with the control.
        /// </summary>
        private void InitializeComponent()
        {
            this.isCollectionCheckBox = new System.Windows.Forms.CheckBox();
            this.stateReferenceBox = new ElleRen.Controls.ReferencePicker.ElementReferenceBox();
            this.SuspendLayout();
            // 
            // isCollectionCheckBox
            // 
            this.isCollectionCheckBox.AutoSize = true;
            this.isCollectionCheckBox.Location = new System.Drawing.Point(3, 3);
            this.isCollectionCheckBox.Name = "isCollectionCheckBox";
            this.isCollectionCheckBox.Size = new System.Drawing.Size(94, 17);
            this.isCollectionCheckBox.TabIndex = 0;
            this.isCollectionCheckBox.Text = "##IsCollection";
            this.isCollectionCheckBox.UseVisualStyleBackColor = true;
            this.isCollectionCheckBox.CheckedChanged += new System.EventHandler(this.isCollectionCheckBox_CheckedChanged);
            // 
            // stateReferenceBox
            // 
            this.stateReferenceBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.stateReferenceBox.Label = "##DataState";
            this.stateReferenceBox.Location = new System.Drawing.Point(3, 26);
            this.stateReferenceBox.Name = "stateReferenceBox";
            this.stateReferenceBox.ReferenceBoxOffset = 115;
            this.stateReferenceBox.SelectedReference = null;
            this.stateReferenceBox.Size = new System.Drawing.Size(304, 26);
            this.stateReferenceBox.TabIndex = 1;
            // 
            // DataObjectDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.stateReferenceBox);
            this.Controls.Add(this.isCollectionCheckBox);
            this.Name = "DataObjectDefinitionControl";
            this.Size = new System.Drawing.Size(310, 60);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
