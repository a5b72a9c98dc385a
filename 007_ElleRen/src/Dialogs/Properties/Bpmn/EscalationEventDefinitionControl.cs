/*
 * Edits an escalation event trigger through one picker that lists only BpmnEscalation items in the
 * owning event's project. OnEventDefinitionSet shows the current escalation, and
 * GetEventDefinition builds a new definition from the selection.
 */
using System.Collections.Generic;
using GarreTix.Common.Commands;
using ElleRen.Controls.ReferencePicker;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Bpmn.EventDefinitions;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.Bpmn
{
    public partial class EscalationEventDefinitionControl : EventTriggerDefinitionControl
    {

        public EscalationEventDefinitionControl() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Acts only on an EscalationEventDefinition; other types leave the picker as it was.
        /// </summary>
        protected override void OnEventDefinitionSet(EventDefinition eventDefinition)
        {
            if (eventDefinition is EscalationEventDefinition)
            {
                var escalation = (EscalationEventDefinition)eventDefinition;

                escalationReferenceBox.Project = eventDefinition.Owner.Project;
                escalationReferenceBox.NewElementType = typeof(BpmnEscalation);
                escalationReferenceBox.Filter = delegate(IIdentifiableProjectItem x) { return x is BpmnEscalation; };

                escalationReferenceBox.SelectedReference = escalation.Escalation;
            }
        }

        /// <summary>
        /// Replaces commands with a list holding the picker's Confirm result. A selection that is
        /// not a BpmnEscalation sets Escalation to null on the new definition.
        /// </summary>
        public override EventDefinition GetEventDefinition(ref List<Command> commands)
        {
            commands = new List<Command>();
            var eventDefinition = new EscalationEventDefinition(OwningEvent);

            commands.Add(escalationReferenceBox.Confirm());
            eventDefinition.Escalation = escalationReferenceBox.SelectedReference as BpmnEscalation;

            return eventDefinition;
        }
    }
}
