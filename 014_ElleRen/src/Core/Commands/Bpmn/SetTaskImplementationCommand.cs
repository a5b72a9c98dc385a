using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.Bpmn
{
    /// <summary>
    /// Sets the implementation of a bpmn task; undo puts back the value read when the command ran.
    /// </summary>
    public class SetTaskImplementationCommand : SetPropertyCommand<BpmnTask, string>
    {
        public SetTaskImplementationCommand(BpmnTask item, string implementation)
            : base(item, implementation)
        {
        }

        protected override string Value
        {
            get { return Item.Implementation; }
            set { Item.Implementation = value; }
        }
    }
}
