using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Erd;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the primary key constraint name of an erd entity; undo puts back the value read when the
    /// command ran.
    /// </summary>
    public class SetPrimaryKeyConstraintNameCommand : SetPropertyCommand<IErdEntity, string>
    {
        public SetPrimaryKeyConstraintNameCommand(IErdEntity item, string primaryKeyConstraintName)
            : base(item, primaryKeyConstraintName)
        {
        }

        protected override string Value
        {
            get { return Item.PrimaryKeyConstraintName; }
            set { Item.PrimaryKeyConstraintName = value; }
        }
    }
}
