using System.Collections.Generic;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Bpmn.EventDefinitions;

namespace ElleRen.Core.Commands.PropertiesCommands.Bpmn
{
    /// <summary>
    /// Replaces the triggers (event definitions) of a BPMN event; undo gives back the triggers it
    /// had when the command ran.
    /// </summary>
    public class SetEventTriggersCommand : SetPropertyCommand<BpmnEvent, List<EventDefinition>>
    {
        public SetEventTriggersCommand(BpmnEvent item, List<EventDefinition> definitions)
            : base(item, definitions)
        {
        }

        protected override List<EventDefinition> Value
        {
            get { return new List<EventDefinition>(Item.Definitions); }
            set { Item.SetDefinitions(value); }
        }
    }
}
