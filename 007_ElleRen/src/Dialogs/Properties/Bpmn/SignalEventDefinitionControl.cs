/*
 * Edits the signal trigger of a BPMN event. When a SignalEventDefinition is set, the reference box
 * is limited to BpmnSignal elements of the owner's project and shows the current signal.
 * GetEventDefinition then builds a new definition from whatever the box holds.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Bpmn.EventDefinitions;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.Bpmn
{
    public partial class SignalEventDefinitionControl : EventTriggerDefinitionControl
    {
        public SignalEventDefinitionControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Any other kind of definition is ignored, so the box keeps its previous setup.
        /// </summary>
        protected override void OnEventDefinitionSet(EventDefinition eventDefinition)
        {
            if (eventDefinition is SignalEventDefinition signalEventDefinition)
            {
                signalReferenceBox.Project = eventDefinition.Owner.Project;
                signalReferenceBox.NewElementType = typeof (BpmnSignal);
                signalReferenceBox.Filter = x => x is BpmnSignal;

                signalReferenceBox.SelectedReference = signalEventDefinition.Signal;
            }
        }

        public override EventDefinition GetEventDefinition(ref List<Command> commands)
        {
            // The caller's list is replaced, not appended to, so it gets back only this control's
            // command.
            commands = new List<Command>();

            var eventDefinition = new SignalEventDefinition(OwningEvent);

            // Confirm is called before SelectedReference is read, and its command is handed back
            // for the caller to run.
            commands.Add(signalReferenceBox.Confirm());

            eventDefinition.Signal = signalReferenceBox.SelectedReference as BpmnSignal;

            return eventDefinition;
        }
    }
}
