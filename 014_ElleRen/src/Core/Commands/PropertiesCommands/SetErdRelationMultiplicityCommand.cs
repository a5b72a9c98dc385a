using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Erd;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the multiplicities at both ends of an ERD relationship; undo puts back the values read when
    /// the command ran.
    /// </summary>
    public class SetErdRelationMultiplicityCommand : SetPropertyCommand<ErdRelation, (string, string)>
    {
        public SetErdRelationMultiplicityCommand(ErdRelation item, string startMultiplicity, string endMultiplicity)
            : base(item, (startMultiplicity, endMultiplicity))
        {
        }

        protected override (string, string) Value
        {
            get { return (Item.StartMultiplicity, Item.EndMultiplicity); }
            set
            {
                Item.StartMultiplicity = value.Item1;
                Item.EndMultiplicity = value.Item2;
            }
        }
    }
}
