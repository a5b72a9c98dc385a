using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.Bpmn
{
    /// <summary>
    /// Sets the is interrupting of a bpmn event; undo puts back the value read when the command ran.
    /// </summary>
    public class SetEventInterruptingCommand : SetPropertyCommand<BpmnEvent, bool>
    {
        public SetEventInterruptingCommand(BpmnEvent item, bool interrupting)
            : base(item, interrupting)
        {
        }

        protected override bool Value
        {
            get { return Item.IsInterrupting; }
            set { Item.IsInterrupting = value; }
        }
    }
}
