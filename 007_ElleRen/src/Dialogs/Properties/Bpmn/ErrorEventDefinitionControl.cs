/*
 * Edits an error event trigger through one picker that lists only BpmnError items in the owning
 * event's project. OnEventDefinitionSet shows the definition's current error, and
 * GetEventDefinition builds a new definition from the selection.
 */
using System.Collections.Generic;
using GarreTix.Common.Commands;
using ElleRen.Controls.ReferencePicker;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Bpmn.EventDefinitions;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.PropertiesCommands;

namespace ElleRen.Dialogs.Properties.Bpmn
{
    public partial class ErrorEventDefinitionControl : EventTriggerDefinitionControl
    {

        public ErrorEventDefinitionControl() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Acts only on an ErrorEventDefinition; other types leave the picker as it was.
        /// </summary>
        protected override void OnEventDefinitionSet(EventDefinition eventDefinition)
        {
            if (eventDefinition is ErrorEventDefinition)
            {
                var error = (ErrorEventDefinition)eventDefinition;

                errorReferenceBox.Project = eventDefinition.Owner.Project;
                errorReferenceBox.NewElementType = typeof(BpmnError);
                errorReferenceBox.Filter = delegate(IIdentifiableProjectItem x) { return x is BpmnError; };

                
                errorReferenceBox.SelectedReference = error.Error;
                
            }
        }

        /// <summary>
        /// Replaces commands with a list holding the picker's Confirm result. A selection that is
        /// not a BpmnError sets Error to null on the new definition.
        /// </summary>
        public override EventDefinition GetEventDefinition(ref List<Command> commands)
        {
            commands = new List<Command>();
            var eventDefinition = new ErrorEventDefinition(OwningEvent);

            commands.Add(errorReferenceBox.Confirm());
            eventDefinition.Error = errorReferenceBox.SelectedReference as BpmnError;

            return eventDefinition;
        }
    }
}
