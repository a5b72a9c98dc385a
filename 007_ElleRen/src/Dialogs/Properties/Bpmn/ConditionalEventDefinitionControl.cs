/*
 * Edits a conditional event trigger as free multi-line condition text, loaded from and written
 * back to the definition's Condition.
 */
using System.Collections.Generic;
using GarreTix.Common.Commands;
using ElleRen.Core.DiagramItems.Bpmn.EventDefinitions;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.Bpmn
{
    public partial class ConditionalEventDefinitionControl : EventTriggerDefinitionControl
    {

        public ConditionalEventDefinitionControl() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Any other definition type leaves the text box unchanged.
        /// </summary>
        protected override void OnEventDefinitionSet(EventDefinition eventDefinition)
        {
            if (eventDefinition is ConditionalEventDefinition)
            {
                var conditional = (ConditionalEventDefinition)eventDefinition;
                conditionTextBox.Text = conditional.Condition;
            }

        }

        /// <summary>
        /// Returns a new definition for OwningEvent holding the text as typed; commands is left as
        /// the caller passed it.
        /// </summary>
        public override EventDefinition GetEventDefinition(ref List<Command> commands)
        {
            var eventDefinition = new ConditionalEventDefinition(OwningEvent);
            eventDefinition.Condition = conditionTextBox.Text;
            return eventDefinition;
        }
    }
}
