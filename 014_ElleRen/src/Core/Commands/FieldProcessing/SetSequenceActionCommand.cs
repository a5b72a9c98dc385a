using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.FieldProcessing
{
    /// <summary>
    /// Sets the message text of a sequence message (from the fast editor); undo puts back the text read
    /// when the command ran.
    /// </summary>
    public class SetSequenceActionCommand : SetPropertyCommand<UmlSequenceAction, string>
    {
        public SetSequenceActionCommand(UmlSequenceAction item, string messageText)
            : base(item, messageText)
        {
        }

        protected override string Value
        {
            get { return Item.MessageText; }
            set { Item.MessageText = value; }
        }
    }
}
