using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.Bpmn
{
    /// <summary>
    /// Sets the is throw of a bpmn event; undo puts back the value read when the command ran.
    /// </summary>
    public class SetEventThrowCommand : SetPropertyCommand<BpmnEvent, bool>
    {
        public SetEventThrowCommand(BpmnEvent item, bool newIsThrow)
            : base(item, newIsThrow)
        {
        }

        protected override bool Value
        {
            get { return Item.IsThrow; }
            set { Item.IsThrow = value; }
        }
    }
}
