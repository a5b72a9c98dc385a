using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml.Interfaces;

namespace ElleRen.Core.Commands.PropertiesCommands.Uml.Property
{
    /// <summary>
    /// Sets the is i d of an uml property; undo puts back the value read when the command ran.
    /// </summary>
    public class SetIdCommand : SetPropertyCommand<IUmlProperty, bool>
    {
        public SetIdCommand(IUmlProperty item, bool iD)
            : base(item, iD)
        {
        }

        protected override bool Value
        {
            get { return Item.IsID; }
            set { Item.IsID = value; }
        }
    }
}
