using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.Bpmn
{
    /// <summary>
    /// Sets the task type of a bpmn task; undo puts back the value read when the command ran.
    /// </summary>
    public class SetActivityTaskTypeCommand : SetPropertyCommand<BpmnTask, TaskType>
    {
        public SetActivityTaskTypeCommand(BpmnTask item, TaskType taskType)
            : base(item, taskType)
        {
        }

        protected override TaskType Value
        {
            get { return Item.TaskType; }
            set { Item.TaskType = value; }
        }
    }
}
