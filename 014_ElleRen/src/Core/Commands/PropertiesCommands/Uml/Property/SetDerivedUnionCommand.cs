using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml.Interfaces;

namespace ElleRen.Core.Commands.PropertiesCommands.Uml.Property
{
    /// <summary>
    /// Sets the is derived union of an uml property; undo puts back the value read when the command
    /// ran.
    /// </summary>
    public class SetDerivedUnionCommand : SetPropertyCommand<IUmlProperty, bool>
    {
        public SetDerivedUnionCommand(IUmlProperty item, bool derivedUnion)
            : base(item, derivedUnion)
        {
        }

        protected override bool Value
        {
            get { return Item.IsDerivedUnion; }
            set { Item.IsDerivedUnion = value; }
        }
    }
}
