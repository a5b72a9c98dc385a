using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.PropertiesCommands.Uml.Class
{
    /// <summary>
    /// Sets the signal of an uml reception; undo puts back the value read when the command ran.
    /// </summary>
    public class SetSignalCommand : SetPropertyCommand<UmlReception, UmlSignal>
    {
        public SetSignalCommand(UmlReception item, UmlSignal signal)
            : base(item, signal)
        {
        }

        protected override UmlSignal Value
        {
            get { return Item.Signal; }
            set { Item.Signal = value; }
        }
    }
}
