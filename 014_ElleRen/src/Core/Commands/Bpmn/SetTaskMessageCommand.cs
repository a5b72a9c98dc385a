using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.Bpmn
{
    /// <summary>
    /// Sets the message of a bpmn task; undo puts back the value read when the command ran.
    /// </summary>
    public class SetTaskMessageCommand : SetPropertyCommand<BpmnTask, BpmnMessage>
    {
        public SetTaskMessageCommand(BpmnTask item, BpmnMessage message)
            : base(item, message)
        {
        }

        protected override BpmnMessage Value
        {
            get { return Item.Message; }
            set { Item.Message = value; }
        }
    }
}
