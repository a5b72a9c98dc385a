using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Erd;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the roles at both ends of an ERD relationship; undo puts back the values read when the
    /// command ran.
    /// </summary>
    public class SetErdRelationRolesCommand : SetPropertyCommand<ErdRelation, (string, string)>
    {
        public SetErdRelationRolesCommand(ErdRelation item, string startRole, string endRole)
            : base(item, (startRole, endRole))
        {
        }

        protected override (string, string) Value
        {
            get { return (Item.StartRole, Item.EndRole); }
            set
            {
                Item.StartRole = value.Item1;
                Item.EndRole = value.Item2;
            }
        }
    }
}
