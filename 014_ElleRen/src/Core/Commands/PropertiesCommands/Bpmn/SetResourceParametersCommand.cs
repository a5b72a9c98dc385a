using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.PropertiesCommands.Bpmn
{
    /// <summary>
    /// Sets the parameters of a BPMN resource from the edited list: each edited parameter is
    /// mapped to the one it replaces (null for a new one), and the resource gets the edited ones
    /// in their order. Undo gives back the former list.
    /// </summary>
    public class SetResourceParametersCommand : SetPropertyCommand<BpmnResource, List<BpmnResourceParameter>>
    {
        public SetResourceParametersCommand(BpmnResource item, Dictionary<BpmnResourceParameter, BpmnResourceParameter> newToOriginalMapping)
            : base(item, newToOriginalMapping.Keys.ToList())
        {
        }

        protected override List<BpmnResourceParameter> Value
        {
            get { return new List<BpmnResourceParameter>(Item.Parameters); }
            set { Item.SetParameters(value); }
        }
    }
}
