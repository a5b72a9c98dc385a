using System.Collections.Generic;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Erd;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the pairs of attributes that an ERD relationship joins; undo puts back the pairs read when
    /// the command ran.
    /// </summary>
    public class SetErdRelationAttributesCommand : SetPropertyCommand<ErdRelation, List<AttributePair>>
    {
        public SetErdRelationAttributesCommand(ErdRelation item, List<AttributePair> attributePairs)
            : base(item, attributePairs)
        {
        }

        protected override List<AttributePair> Value
        {
            get { return Item.AttributePairs; }
            set { Item.AttributePairs = value; }
        }
    }
}
