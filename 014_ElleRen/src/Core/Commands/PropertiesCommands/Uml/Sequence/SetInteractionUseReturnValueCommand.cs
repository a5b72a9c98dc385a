using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands.Uml.Sequence
{
    /// <summary>
    /// Sets the return value of an uml interaction use; undo puts back the value read when the command
    /// ran.
    /// </summary>
    public class SetInteractionUseReturnValueCommand : SetPropertyCommand<UmlInteractionUse, string>
    {
        public SetInteractionUseReturnValueCommand(UmlInteractionUse item, string returnValue)
            : base(item, returnValue)
        {
        }

        protected override string Value
        {
            get { return Item.ReturnValue; }
            set { Item.ReturnValue = value; }
        }
    }
}
