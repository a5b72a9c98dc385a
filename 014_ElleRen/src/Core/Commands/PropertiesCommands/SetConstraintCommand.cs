using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the constraint of an uml constraint; undo puts back the value read when the command ran.
    /// </summary>
    public class SetConstraintCommand : SetPropertyCommand<UmlConstraint, string>
    {
        public SetConstraintCommand(UmlConstraint item, string constraint)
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
