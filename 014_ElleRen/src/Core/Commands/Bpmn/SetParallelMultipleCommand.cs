using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.Bpmn
{
    /// <summary>
    /// Sets the parallel multiple of a bpmn event; undo puts back the value read when the command ran.
    /// </summary>
    public class SetParallelMultipleCommand : SetPropertyCommand<BpmnEvent, bool>
    {
        public SetParallelMultipleCommand(BpmnEvent item, bool parallelMultiple)
            : base(item, parallelMultiple)
        {
        }

        protected override bool Value
        {
            get { return Item.ParallelMultiple; }
            set { Item.ParallelMultiple = value; }
        }
    }
}
