using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Erd;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the description of an erd entity; undo puts back the value read when the command ran.
    /// </summary>
    public class SetEntityDescriptionCommand : SetPropertyCommand<IErdEntity, string>
    {
        public SetEntityDescriptionCommand(IErdEntity item, string description)
            : base(item, description)
        {
        }

        protected override string Value
        {
            get { return Item.Description; }
            set { Item.Description = value; }
        }
    }
}
