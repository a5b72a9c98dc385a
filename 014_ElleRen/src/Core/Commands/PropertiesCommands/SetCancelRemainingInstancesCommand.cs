using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets whether an ad-hoc sub-process cancels its remaining instances on completion; undo puts back
    /// the value read when the command ran.
    /// </summary>
    public class SetCancelRemainingInstancesCommand : SetPropertyCommand<BpmnSubProcess, bool>
    {
        public SetCancelRemainingInstancesCommand(BpmnSubProcess item, bool cancelRemainingInstances)
            : base(item, cancelRemainingInstances)
        {
        }

        protected override bool Value
        {
            get { return Item.CancelRemainingInstances; }
            set { Item.CancelRemainingInstances = value; }
        }
    }
}
