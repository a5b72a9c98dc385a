using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Marks a communication lifeline as a multi-object, or not; undo puts back the value read when the
    /// command ran.
    /// </summary>
    public class SetMultiComObjectCommand : SetPropertyCommand<UmlCommunicationLifeline, bool>
    {
        public SetMultiComObjectCommand(UmlCommunicationLifeline item, bool multiObject)
            : base(item, multiObject)
        {
        }

        protected override bool Value
        {
            get { return Item.IsMultiObject; }
            set { Item.IsMultiObject = value; }
        }
    }
}
