using System.Collections.Generic;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.Bpmn
{
    /// <summary>
    /// Replaces the resource roles of an activity; undo gives back the roles it had when the command
    /// ran.
    /// </summary>
    public class SetResourceRolesCommand : SetPropertyCommand<IBpmnActivity, List<BpmnResourceRole>>
    {
        public SetResourceRolesCommand(IBpmnActivity item, List<BpmnResourceRole> resources)
            : base(item, resources)
        {
        }

        protected override List<BpmnResourceRole> Value
        {
            get { return new List<BpmnResourceRole>(Item.Resources); }
            set { Item.SetResources(value); }
        }
    }
}
