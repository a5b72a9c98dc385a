using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml.Interfaces;

namespace ElleRen.Core.Commands.PropertiesCommands.Uml.Property
{
    /// <summary>
    /// Marks a property as read-only, or not; undo puts back the value read when the command ran.
    /// </summary>
    public class SetReadOnlyCommand : SetPropertyCommand<IUmlProperty, bool>
    {
        public SetReadOnlyCommand(IUmlProperty item, bool readOnly)
            : base(item, readOnly)
        {
        }

        protected override bool Value
        {
            get { return Item.IsReadOnly; }
            set { Item.IsReadOnly = value; }
        }
    }
}
