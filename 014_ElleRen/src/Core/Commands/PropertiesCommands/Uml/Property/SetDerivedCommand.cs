using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml.Interfaces;

namespace ElleRen.Core.Commands.PropertiesCommands.Uml.Property
{
    /// <summary>
    /// Sets the is derived of an uml property; undo puts back the value read when the command ran.
    /// </summary>
    public class SetDerivedCommand : SetPropertyCommand<IUmlProperty, bool>
    {
        public SetDerivedCommand(IUmlProperty item, bool derived)
            : base(item, derived)
        {
        }

        protected override bool Value
        {
            get { return Item.IsDerived; }
            set { Item.IsDerived = value; }
        }
    }
}
