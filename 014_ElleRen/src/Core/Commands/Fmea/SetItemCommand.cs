using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fmea;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Fmea
{
    /// <summary>
    /// Sets the item that an FMEA failure mode analyses: an element of the model, or a plain name
    /// typed in its place (which clears the element); undo puts back both read when the command ran.
    /// </summary>
    public class SetItemCommand : SetPropertyCommand<FailureMode, (ModelElementBase, string)>
    {
        public SetItemCommand(FailureMode failureMode, ModelElementBase element)
            : base(failureMode, (element, failureMode.ItemName))
        {
        }

        public SetItemCommand(FailureMode failureMode, string itemName)
            : base(failureMode, (null, itemName))
        {
        }

        protected override (ModelElementBase, string) Value
        {
            get { return (Item.Item, Item.ItemName); }
            set
            {
                Item.Item = value.Item1;
                Item.ItemName = value.Item2;
            }
        }
    }
}
