/*
 * Edits a compensate event trigger with a picker for the activity to compensate and a
 * wait-for-completion flag. OnEventDefinitionSet fills both from an existing definition, and
 * GetEventDefinition builds a new definition from them.
 */
using System.Collections.Generic;
using GarreTix.Common.Commands;
using ElleRen.Controls.ReferencePicker;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Bpmn.EventDefinitions;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.Bpmn
{
    public partial class CompensateEventDefinitionControl : EventTriggerDefinitionControl
    {

        public CompensateEventDefinitionControl() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Any other definition type leaves the controls unchanged. The picker is bound to the
        /// owning event's project and lists only IBpmnActivity items.
        /// </summary>
        protected override void OnEventDefinitionSet(EventDefinition eventDefinition)
        {
            if (eventDefinition is CompensateEventDefinition)
            {
                var compensate = (CompensateEventDefinition)eventDefinition;

                activityReferenceBox.Project = eventDefinition.Owner.Project;
                activityReferenceBox.NewElementType = typeof(IBpmnActivity);

                activityReferenceBox.Filter = delegate(IIdentifiableProjectItem x) { return x is IBpmnActivity; };                
                activityReferenceBox.SelectedReference = compensate.Activity;

                waitForCompletionCheckBox.Checked = compensate.WaitForCompletion;
            }
        }

        /// <summary>
        /// Replaces the caller's command list with one holding the picker's Confirm result. Returns
        /// a fresh definition for OwningEvent rather than changing the loaded one.
        /// </summary>
        public override EventDefinition GetEventDefinition(ref List<Command> commands)
        {
            commands = new List<Command>();
            var eventDefinition = new CompensateEventDefinition(OwningEvent);

            commands.Add(activityReferenceBox.Confirm());
            eventDefinition.Activity = activityReferenceBox.SelectedReference as IBpmnActivity;
            eventDefinition.WaitForCompletion = waitForCompletionCheckBox.Checked;

            return eventDefinition;
        }
    }
}
