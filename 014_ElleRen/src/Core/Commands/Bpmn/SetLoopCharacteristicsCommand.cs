using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.Bpmn
{
    /// <summary>
    /// Sets how an activity loops: standard, multi-instance or not at all (null).
    /// </summary>
    public class SetLoopCharacteristicsCommand : SetPropertyCommand<IBpmnActivity, BpmnLoopCharacteristics>
    {
        public SetLoopCharacteristicsCommand(IBpmnActivity activity, BpmnLoopCharacteristics loopCharacteristics)
            : base(activity, loopCharacteristics)
        {
        }

        protected override BpmnLoopCharacteristics Value
        {
            get { return Item.LoopCharacteristics; }
            set { Item.LoopCharacteristics = value; }
        }
    }
}
