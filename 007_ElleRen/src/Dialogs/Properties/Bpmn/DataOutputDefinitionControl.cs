/*
 * Edits a BpmnDataOutput's collection flag and data state on a properties page, with the same
 * layout and flow as the data object page. The constructor builds the controls, localizes them,
 * and limits the state picker to BpmnDataState. LoadElement copies IsCollection and State into the
 * check box and the ElementReferenceBox. GetSaveCommand merges them into a CombinedCommand. The
 * parts are a collection command, the reference box's Confirm result when it is not null, and a
 * state command. Diagram elements load through their model element, but their save overload
 * returns null.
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
    /// The data output editor
    /// </summary>
    public class DataOutputDefinitionControl : PropertiesEditorPage, ILocalizable
    {

        #region Components

        private IContainer components;
        private System.Windows.Forms.CheckBox isCollectionCheckBox;
        /// <summary>
        /// Picks the output's data state; its filter accepts only BpmnDataState.
        /// </summary>
        private ElleRen.Controls.ReferencePicker.ElementReferenceBox stateReferenceBox;

        #endregion

        #region ILocalizable Members

        /// <summary>
        /// Gets the name of the form to localize
        /// </summary>
        public string LocalizedFormName
        {
            // Localization key held as a literal, unaffected by renaming the class.
            get { return "DataOutputDefinitionControl"; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the DataOutputDefinitionControl
        /// </summary>
        public DataOutputDefinitionControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            InitializeComponent();

            // Must follow InitializeComponent, since the localizer walks the controls it created.
            ApplyLocalization();

            // The type the box creates and the type its filter accepts are both BpmnDataState.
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
            // Goes through the diagram element's model element, so both overloads load the same
            // way.
            return LoadElement(item.ModelElement);
        }

        /// <summary>
        /// Loads the element into the control.
        /// </summary>
        /// <param name="item">The item.</param>
        protected override bool LoadElement(IModelElement item)
        {
            // Any model element other than a BpmnDataOutput throws InvalidCastException at this
            // cast.
            BpmnDataOutput t = (BpmnDataOutput)item;

            // The project comes from the item, not from the constructor's argument.
            this.stateReferenceBox.Project = (item as IIdentifiableProjectItem).Project;
            this.stateReferenceBox.SelectedReference = t.State;

            // If this changes the box's state, CheckedChanged fires and FieldValueChanged runs
            // during loading.
            this.isCollectionCheckBox.Checked = t.IsCollection;

            return true;
        }

        /// <summary>
        /// Gets the save command.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>A command</returns>
        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // Diagram-element saves produce no command; the model-element overload does the work.
            return null;
        }

        /// <summary>
        /// Gets the save command.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>A command</returns>
        public override Command GetSaveCommand(ref IModelElement item)
        {
            BpmnDataOutput t = (BpmnDataOutput)item;
            List<Command> commands = new List<Command>();

            // Queued on every save, whether or not the flag changed.
            commands.Add(new SetCollectionCommand(t, this.isCollectionCheckBox.Checked));

            // Any non-null result from Confirm is placed in the list ahead of the state command.
            Command common = this.stateReferenceBox.Confirm();
            if (common != null)
            {
                commands.Add(common);
            }
            // An empty or non-BpmnDataState selection becomes null through `as`, and that null
            // becomes the new state.
            commands.Add(new SetDataStateCommand(t, this.stateReferenceBox.SelectedReference as BpmnDataState));

            return new CombinedCommand("SetDataOutputProperties", commands);
        }

        /// <summary>
        /// Every toggle, by the user or by LoadElement, reaches FieldValueChanged.
        /// </summary>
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
            // Disposes the container only when disposing and when it exists; base disposal runs in
            // every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Auto-generated code
        /// <summary>
        /// Designer layout: the check box at the top and the state box 26 pixels down, stretched
        /// with the control's width.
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
            // DataOutputDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.stateReferenceBox);
            this.Controls.Add(this.isCollectionCheckBox);
            this.Name = "DataOutputDefinitionControl";
            this.Size = new System.Drawing.Size(310, 60);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
