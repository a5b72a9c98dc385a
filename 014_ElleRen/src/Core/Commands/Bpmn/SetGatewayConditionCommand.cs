using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.Bpmn
{
    /// <summary>
    /// Sets the activation condition of a gateway; undo puts back the value read when the command ran.
    /// </summary>
    public class SetGatewayConditionCommand : SetPropertyCommand<BpmnGateway, string>
    {
        public SetGatewayConditionCommand(BpmnGateway item, string activationCondition)
            : base(item, activationCondition)
        {
        }

        protected override string Value
        {
            get { return Item.ActivationCondition; }
            set { Item.ActivationCondition = value; }
        }
    }
}
