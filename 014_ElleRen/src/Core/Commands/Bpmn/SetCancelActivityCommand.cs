using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.Bpmn
{
    /// <summary>
    /// Sets the cancel activity of a bpmn boundary event; undo puts back the value read when the
    /// command ran.
    /// </summary>
    public class SetCancelActivityCommand : SetPropertyCommand<BpmnBoundaryEvent, bool>
    {
        public SetCancelActivityCommand(BpmnBoundaryEvent item, bool cancelActivity)
            : base(item, cancelActivity)
        {
        }

        protected override bool Value
        {
            get { return Item.CancelActivity; }
            set { Item.CancelActivity = value; }
        }
    }
}
