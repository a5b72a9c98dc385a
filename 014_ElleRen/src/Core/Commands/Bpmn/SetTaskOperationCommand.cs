using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.Bpmn
{
    /// <summary>
    /// Sets the operation of a bpmn task; undo puts back the value read when the command ran.
    /// </summary>
    public class SetTaskOperationCommand : SetPropertyCommand<BpmnTask, BpmnOperation>
    {
        public SetTaskOperationCommand(BpmnTask item, BpmnOperation operation)
            : base(item, operation)
        {
        }

        protected override BpmnOperation Value
        {
            get { return Item.Operation; }
            set { Item.Operation = value; }
        }
    }
}
