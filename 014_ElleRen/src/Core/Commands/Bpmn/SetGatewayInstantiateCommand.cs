using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.Bpmn
{
    /// <summary>
    /// Sets the instantiate of a bpmn gateway; undo puts back the value read when the command ran.
    /// </summary>
    public class SetGatewayInstantiateCommand : SetPropertyCommand<BpmnGateway, bool>
    {
        public SetGatewayInstantiateCommand(BpmnGateway item, bool instantiate)
            : base(item, instantiate)
        {
        }

        protected override bool Value
        {
            get { return Item.Instantiate; }
            set { Item.Instantiate = value; }
        }
    }
}
