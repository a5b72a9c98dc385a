using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Erd;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the relation type of an erd relation; undo puts back the value read when the command ran.
    /// </summary>
    public class SetErdRelationTypeCommand : SetPropertyCommand<ErdRelation, ErdRelationType>
    {
        public SetErdRelationTypeCommand(ErdRelation item, ErdRelationType relationType)
            : base(item, relationType)
        {
        }

        protected override ErdRelationType Value
        {
            get { return Item.RelationType; }
            set { Item.RelationType = value; }
        }
    }
}
