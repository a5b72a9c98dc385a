using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.Bpmn
{
    /// <summary>
    /// Sets the direction of a bpmn gateway; undo puts back the value read when the command ran.
    /// </summary>
    public class SetGatewayDirectionCommand : SetPropertyCommand<BpmnGateway, GatewayDirection>
    {
        public SetGatewayDirectionCommand(BpmnGateway item, GatewayDirection direction)
            : base(item, direction)
        {
        }

        protected override GatewayDirection Value
        {
            get { return Item.Direction; }
            set { Item.Direction = value; }
        }
    }
}
