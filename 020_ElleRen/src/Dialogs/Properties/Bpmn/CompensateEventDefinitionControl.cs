/*
 * Edits the trigger settings of a compensate event in a WinForms panel: a reference to an activity
 * and a wait-for-completion flag. When a definition is set, the reference picker is limited to
 * BPMN activities and both controls are filled from the definition. GetEventDefinition later reads
 * the controls back into a new definition for the owning event and hands the picker's confirm
 * command to the caller.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Controls.ReferencePicker;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Bpmn.EventDefinitions;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.Bpmn
{
    public class CompensateEventDefinitionControl : EventTriggerDefinitionControl
    {
        #region Private Fields
        private IContainer components;
        private CheckBox waitForCompletionCheckBox;
        private ElementReferenceBox activityReferenceBox;
        #endregion

        #region Public Constructors
        public CompensateEventDefinitionControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Protected Methods
        protected override void OnEventDefinitionSet(EventDefinition eventDefinition)
        {
            // Definitions of any other type are ignored, so the controls keep their previous
            // values.
            if (eventDefinition is CompensateEventDefinition)
            {
                CompensateEventDefinition definition = (CompensateEventDefinition)eventDefinition;
                // The owner must be a ModelElement, because its project is what the picker is
                // given.
                activityReferenceBox.Project = ((ModelElement)eventDefinition.Owner).Project;
                activityReferenceBox.NewElementType = typeof(IBpmnActivity);
                activityReferenceBox.Filter = x => x is IBpmnActivity;
                activityReferenceBox.SelectedReference = definition.Activity;

                waitForCompletionCheckBox.Checked = definition.WaitForCompletion;
            }
        }
        #endregion

        #region Public Methods
        public override EventDefinition GetEventDefinition(
            ref List<Command> commands)
        {
            // Any list the caller passed in is replaced, so the returned list holds only this
            // control's commands.
            commands = new List<Command>();
            CompensateEventDefinition definition = new CompensateEventDefinition(this.OwningEvent);
            commands.Add(activityReferenceBox.Confirm());
            // The as cast leaves Activity null when nothing is selected or the selection is not an
            // IBpmnActivity.
            definition.Activity = activityReferenceBox.SelectedReference as IBpmnActivity;
            definition.WaitForCompletion = waitForCompletionCheckBox.Checked;
            return definition;
        }
        #endregion

        #region Protected Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Places the checkbox above the reference box, which is anchored left and right so it
        /// stretches with the control's width.
        /// </summary>
        private void InitializeComponent()
        {
            this.waitForCompletionCheckBox = new System.Windows.Forms.CheckBox();
            this.activityReferenceBox = new ElleRen.Controls.ReferencePicker.ElementReferenceBox();
            this.SuspendLayout();
            // 
            // waitForCompletionCheckBox
            // 
            this.waitForCompletionCheckBox.AutoSize = true;
            this.waitForCompletionCheckBox.Location = new System.Drawing.Point(3, 3);
            this.waitForCompletionCheckBox.Name = "waitForCompletionCheckBox";
            this.waitForCompletionCheckBox.Size = new System.Drawing.Size(129, 17);
            this.waitForCompletionCheckBox.TabIndex = 0;
            this.waitForCompletionCheckBox.Text = "##WaitForCompletion";
            this.waitForCompletionCheckBox.UseVisualStyleBackColor = true;
            // 
            // activityReferenceBox
            // 
            this.activityReferenceBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.activityReferenceBox.Label = "##Activity";
            this.activityReferenceBox.Location = new System.Drawing.Point(3, 26);
            this.activityReferenceBox.Name = "activityReferenceBox";
            this.activityReferenceBox.ReferenceBoxOffset = 115;
            this.activityReferenceBox.SelectedReference = null;
            this.activityReferenceBox.Size = new System.Drawing.Size(353, 23);
            this.activityReferenceBox.TabIndex = 1;
            // 
            // CompensateEventDefinitionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.activityReferenceBox);
            this.Controls.Add(this.waitForCompletionCheckBox);
            this.Name = "CompensateEventDefinitionControl";
            this.Size = new System.Drawing.Size(359, 60);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
