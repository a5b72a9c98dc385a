using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.Bpmn
{
    /// <summary>
    /// Sets the instantiate of a bpmn task; undo puts back the value read when the command ran.
    /// </summary>
    public class SetTaskInstantiateCommand : SetPropertyCommand<BpmnTask, bool>
    {
        public SetTaskInstantiateCommand(BpmnTask item, bool instantiate)
            : base(item, instantiate)
        {
        }

        protected override bool Value
        {
            get { return Item.Instantiate; }
            set { Item.Instantiate = value; }
        }
    }
}
