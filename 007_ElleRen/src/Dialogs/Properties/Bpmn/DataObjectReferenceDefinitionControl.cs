/*
 * Edits a BpmnDataObjectReference on a properties page: which BpmnDataObject it points to and
 * which data state it carries. The page holds two ElementReferenceBoxes, one filtered to data
 * objects and one to data states. Both boxes get their project from the item. LoadElement fills
 * them from Reference and State. GetSaveCommand builds one CombinedCommand from any command the
 * state box's Confirm returns, a state command and a reference command, in that order. It calls
 * Confirm only on the state box. Diagram elements load through their model element, but saving one
 * returns null.
 */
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
    /// The data object reference definition control
    /// </summary>
    public class DataObjectReferenceDefinitionControl : PropertiesEditorPage, ILocalizable
    {

        #region Components

        private IContainer components;
        /// <summary>
        /// Picks the referenced data object; the constructor limits it to BpmnDataObject.
        /// </summary>
        private ElleRen.Controls.ReferencePicker.ElementReferenceBox elementReferenceBox;
        /// <summary>
        /// Picks the data state; the constructor limits it to BpmnDataState.
        /// </summary>
        private ElleRen.Controls.ReferencePicker.ElementReferenceBox stateReferenceBox;

        #endregion

        #region ILocalizable Members

        /// <summary>
        /// Gets the name of the form to localize
        /// </summary>
        public string LocalizedFormName
        {
            // A literal key that stays the same if the class is renamed.
            get { return "DataObjectReferenceDefinitionControl"; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the DataObjectReferenceDefinitionControl
        /// </summary>
        public DataObjectReferenceDefinitionControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            InitializeComponent();

            // Comes after InitializeComponent so both reference boxes exist when the localizer
            // walks the control tree.
            ApplyLocalization();

            // For each box, the type it can create matches the type its filter accepts.
            this.elementReferenceBox.NewElementType = typeof(BpmnDataObject);
            this.elementReferenceBox.Filter = x => x is BpmnDataObject;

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
            // Shares the model-element path, so both overloads load the same way.
            return LoadElement(item.ModelElement);
        }

        /// <summary>
        /// Loads the element into the control.
        /// </summary>
        /// <param name="item">The item.</param>
        protected override bool LoadElement(IModelElement item)
        {
            // Throws InvalidCastException for any model element that is not a
            // BpmnDataObjectReference.
            BpmnDataObjectReference t = (BpmnDataObjectReference)item;

            // Both boxes take the project from the item rather than from the constructor's project
            // argument.
            this.elementReferenceBox.Project = (item as IIdentifiableProjectItem).Project;
            this.stateReferenceBox.Project = (item as IIdentifiableProjectItem).Project;

            // The current target and state are shown; either may be null, which leaves that box
            // with no selection.
            this.elementReferenceBox.SelectedReference = t.Reference;
            this.stateReferenceBox.SelectedReference = t.State;

            return true;
        }

        /// <summary>
        /// Gets the save command.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>A command</returns>
        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // Only the model-element overload produces a save command; this one returns null.
            return null;
        }

        /// <summary>
        /// Gets the save command.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>A command</returns>
        public override Command GetSaveCommand(ref IModelElement item)
        {
            BpmnDataObjectReference t = (BpmnDataObjectReference)item;
            List<Command> commands = new List<Command>();

            // Confirm is called only on the state box; a non-null result goes into the list before
            // the state command.
            Command common = this.stateReferenceBox.Confirm();
            if (common != null)
            {
                commands.Add(common);
            }
            // The `as` casts turn an empty or wrong-typed selection into null, and that null is
            // passed to the command unchanged.
            commands.Add(new SetDataStateCommand(t, this.stateReferenceBox.SelectedReference as BpmnDataState));
            commands.Add(new SetDataObjectReferenceCommand(t, this.elementReferenceBox.SelectedReference as BpmnDataObject));

            // The list always holds at least the two set commands, plus Confirm's result when it
            // is not null.
            return new CombinedCommand("SetDataObjectReferenceProperties", commands);
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on an explicit dispose and when it exists; base disposal
            // always follows.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Auto-generated code
        /// <summary>
        /// Designer layout: the data-object box sits at the top, the state box 32 pixels below, and
        /// both stretch with the width.
        /// </summary>
        private void InitializeComponent()
        {
            this.stateReferenceBox = new ElleRen.Controls.ReferencePicker.ElementReferenceBox();
            this.elementReferenceBox = new ElleRen.Controls.ReferencePicker.ElementReferenceBox();
            this.SuspendLayout();
            // 
            // stateReferenceBox
            // 
            this.stateReferenceBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.stateReferenceBox.Label = "##DataState";
            this.stateReferenceBox.Location = new System.Drawing.Point(3, 35);
            this.stateReferenceBox.Name = "stateReferenceBox";
            this.stateReferenceBox.ReferenceBoxOffset = 115;
            this.stateReferenceBox.SelectedReference = null;
            this.stateReferenceBox.Size = new System.Drawing.Size(321, 26);
            this.stateReferenceBox.TabIndex = 8;
            // 
            // elementReferenceBox
            // 
            this.elementReferenceBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.elementReferenceBox.Label = "##DataObject";
            this.elementReferenceBox.Location = new System.Drawing.Point(3, 3);
            this.elementReferenceBox.Name = "elementReferenceBox";
            this.elementReferenceBox.ReferenceBoxOffset = 115;
            this.elementReferenceBox.SelectedReference = null;
            this.elementReferenceBox.Size = new System.Drawing.Size(321, 26);
            this.elementReferenceBox.TabIndex = 7;
            // 
            // DataObjectReferenceDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.stateReferenceBox);
            this.Controls.Add(this.elementReferenceBox);
            this.Name = "DataObjectReferenceDefinitionControl";
            this.Size = new System.Drawing.Size(327, 74);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
