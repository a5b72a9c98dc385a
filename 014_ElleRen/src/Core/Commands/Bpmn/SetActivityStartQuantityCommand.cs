using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.Bpmn
{
    /// <summary>
    /// Sets the number of tokens an activity needs before it starts.
    /// </summary>
    public class SetActivityStartQuantityCommand : SetPropertyCommand<IBpmnActivity, int>
    {
        public SetActivityStartQuantityCommand(IBpmnActivity activity, int startQuantity)
            : base(activity, startQuantity)
        {
        }

        protected override int Value
        {
            get { return Item.StartQuantity; }
            set { Item.StartQuantity = value; }
        }
    }
}
