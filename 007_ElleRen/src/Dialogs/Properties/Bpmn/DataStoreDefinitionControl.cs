/*
 * Edits a BpmnDataStore's capacity, unlimited flag and data state on a properties page.
 * LoadElement copies State, IsUnlimited and Capacity into a reference box, a check box and a
 * NumericUpDown, in that order. Typing a capacity clears the unlimited box, but only when the
 * NumericUpDown has focus, so values set in code leave it alone. GetSaveCommand sends capacity and
 * flag in one command, then any Confirm result from the state box, then a state command, all in a
 * CombinedCommand. Diagram elements load through their model element, but their save overload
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
    /// The data store editor
    /// </summary>
    public class DataStoreDefinitionControl : PropertiesEditorPage, ILocalizable
    {

        #region Components

        private IContainer components;
        private System.Windows.Forms.CheckBox isUnlimitedCheckBox;
        /// <summary>
        /// Its Minimum stays at the NumericUpDown default, and its Maximum is set in
        /// InitializeComponent.
        /// </summary>
        private System.Windows.Forms.NumericUpDown capacityNumericUpDown;
        private System.Windows.Forms.Label capacityLabel;
        private ElleRen.Controls.ReferencePicker.ElementReferenceBox stateReferenceBox;

        #endregion

        #region ILocalizable Members

        /// <summary>
        /// Gets the name of the form to localize
        /// </summary>
        public string LocalizedFormName
        {
            // A literal key that stays fixed if the class is renamed.
            get { return "DataStoreDefinitionControl"; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the DataStoreDefinitionControl
        /// </summary>
        public DataStoreDefinitionControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            InitializeComponent();

            // Runs after InitializeComponent so every label and box exists to be localized.
            ApplyLocalization();

            // The box's creation type and its filter both name BpmnDataState.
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
            // Shares the model-element path for loading.
            return LoadElement(item.ModelElement);
        }

        /// <summary>
        /// Loads the element into the control.
        /// </summary>
        /// <param name="item">The item.</param>
        protected override bool LoadElement(IModelElement item)
        {
            // Throws InvalidCastException for a model element that is not a BpmnDataStore.
            BpmnDataStore t = (BpmnDataStore)item;

            this.stateReferenceBox.Project = (item as IIdentifiableProjectItem).Project;
            this.stateReferenceBox.SelectedReference = t.State;

            // The flag is set before the capacity. When Value then changes, the box is not
            // focused, so the flag just loaded is kept.
            this.isUnlimitedCheckBox.Checked = t.IsUnlimited;
            // NumericUpDown throws ArgumentOutOfRangeException for a capacity outside its
            // Minimum..Maximum range.
            this.capacityNumericUpDown.Value = t.Capacity;

            return true;
        }

        /// <summary>
        /// Gets the save command.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>A command</returns>
        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // Only the model-element overload yields a save command.
            return null;
        }

        /// <summary>
        /// Gets the save command.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>A command</returns>
        public override Command GetSaveCommand(ref IModelElement item)
        {
            BpmnDataStore t = (BpmnDataStore)item;
            List<Command> commands = new List<Command>();

            // The capacity is sent even when unlimited is checked, and the decimal is cast to long
            // for the command.
            commands.Add(new SetDataStoreCapacityCommand(t, (long)this.capacityNumericUpDown.Value, this.isUnlimitedCheckBox.Checked));

            // A non-null Confirm result is queued ahead of the state command.
            Command common = this.stateReferenceBox.Confirm();
            if (common != null)
            {
                commands.Add(common);
            }
            // An empty or non-BpmnDataState selection becomes null via `as` and is passed on as
            // the state.
            commands.Add(new SetDataStateCommand(t, this.stateReferenceBox.SelectedReference as BpmnDataState));

            return new CombinedCommand("SetDataStoreProperties", commands);
        }

        private void capacityNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // The focus test separates user edits from Value set in code. With IsUnlimited true
            // and Capacity 5, loading keeps the box checked. Typing 10 into the focused box
            // unchecks it.
            if (capacityNumericUpDown.Focused)
            {
                // If the box was checked, this raises its CheckedChanged, so one capacity edit can
                // call FieldValueChanged twice.
                isUnlimitedCheckBox.Checked = false;
            }

            FieldValueChanged();
        }

        private void isUnlimitedCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Every toggle, by the user, LoadElement or the capacity handler, reaches
            // FieldValueChanged.
            FieldValueChanged();
        }
        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container only when disposing and when it exists; the base class
            // disposes afterwards in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Auto-generated code
        /// <summary>
        /// Designer layout: capacity label and NumericUpDown on the first row, unlimited box
        /// beneath, state box at 52 pixels, with BeginInit/EndInit around the NumericUpDown setup.
        /// </summary>
        private void InitializeComponent()
        {
            this.isUnlimitedCheckBox = new System.Windows.Forms.CheckBox();
            this.capacityNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.capacityLabel = new System.Windows.Forms.Label();
            this.stateReferenceBox = new ElleRen.Controls.ReferencePicker.ElementReferenceBox();
            ((System.ComponentModel.ISupportInitialize)(this.capacityNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // isUnlimitedCheckBox
            // 
            this.isUnlimitedCheckBox.AutoSize = true;
            this.isUnlimitedCheckBox.Location = new System.Drawing.Point(120, 29);
            this.isUnlimitedCheckBox.Name = "isUnlimitedCheckBox";
            this.isUnlimitedCheckBox.Size = new System.Drawing.Size(91, 17);
            this.isUnlimitedCheckBox.TabIndex = 2;
            this.isUnlimitedCheckBox.Text = "##IsUnlimited";
            this.isUnlimitedCheckBox.UseVisualStyleBackColor = true;
            this.isUnlimitedCheckBox.CheckedChanged += new System.EventHandler(this.isUnlimitedCheckBox_CheckedChanged);
            // 
            // capacityNumericUpDown
            // 
            this.capacityNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.capacityNumericUpDown.Location = new System.Drawing.Point(120, 3);
            this.capacityNumericUpDown.Maximum = new decimal(new int[] {
            -1,
            2147483647,
            0,
            0});
            this.capacityNumericUpDown.Name = "capacityNumericUpDown";
            this.capacityNumericUpDown.Size = new System.Drawing.Size(225, 20);
            this.capacityNumericUpDown.TabIndex = 1;
            this.capacityNumericUpDown.ValueChanged += new System.EventHandler(this.capacityNumericUpDown_ValueChanged);
            // 
            // capacityLabel
            // 
            this.capacityLabel.AutoSize = true;
            this.capacityLabel.Location = new System.Drawing.Point(3, 5);
            this.capacityLabel.Name = "capacityLabel";
            this.capacityLabel.Size = new System.Drawing.Size(62, 13);
            this.capacityLabel.TabIndex = 0;
            this.capacityLabel.Text = "##Capacity";
            // 
            // stateReferenceBox
            // 
            this.stateReferenceBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.stateReferenceBox.Label = "##DataState";
            this.stateReferenceBox.Location = new System.Drawing.Point(6, 52);
            this.stateReferenceBox.Name = "stateReferenceBox";
            this.stateReferenceBox.ReferenceBoxOffset = 115;
            this.stateReferenceBox.SelectedReference = null;
            this.stateReferenceBox.Size = new System.Drawing.Size(339, 26);
            this.stateReferenceBox.TabIndex = 3;
            // 
            // DataStoreDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.stateReferenceBox);
            this.Controls.Add(this.capacityLabel);
            this.Controls.Add(this.capacityNumericUpDown);
            this.Controls.Add(this.isUnlimitedCheckBox);
            this.Name = "DataStoreDefinitionControl";
            this.Size = new System.Drawing.Size(348, 83);
            ((System.ComponentModel.ISupportInitialize)(this.capacityNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
