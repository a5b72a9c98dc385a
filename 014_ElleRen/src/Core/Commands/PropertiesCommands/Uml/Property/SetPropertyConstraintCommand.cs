using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml.Interfaces;

namespace ElleRen.Core.Commands.PropertiesCommands.Uml.Property
{
    /// <summary>
    /// Sets the constraint of an uml property; undo puts back the value read when the command ran.
    /// </summary>
    public class SetPropertyConstraintCommand : SetPropertyCommand<IUmlProperty, string>
    {
        public SetPropertyConstraintCommand(IUmlProperty item, string constraint)
            : base(item, constraint)
        {
        }

        protected override string Value
        {
            get { return Item.Constraint; }
            set { Item.Constraint = value; }
        }
    }
}
