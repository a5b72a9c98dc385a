using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.SourceCodeParsing.EnhancedParser.DefinitionUnits
{
    /// <summary>
    /// Units that must all match, one after the other.
    /// </summary>
    public class Sequence : Unit
    {
        public List<Unit> Units { get; set; }

        public Sequence(params Unit[] units) : this(UnitType._Irrelevant, units)
        {
        }

        public Sequence(UnitType type, params Unit[] units)
        {
            this.type = type;
            Units = units.ToList();
        }

        /// <summary>
        /// A line that opens (Start) or closes (End) a block of BlockType, for languages whose
        /// blocks end with a keyword ("End Class"); the parts between the two become the block's.
        /// </summary>
        public Sequence(UnitType type, BlockAction action, UnitType blockType, params Unit[] units) : this(type, units)
        {
            Action = action;
            BlockType = blockType;
        }

        public BlockAction Action { get; set; }

        public UnitType BlockType { get; set; }

        public override bool Parse(ParserContext context)
        {
            context.Begin();
            foreach (Unit unit in Units)
            {
                if (!unit.Parse(context))
                    return Reject(context);
            }
            return Accept(context);
        }

        public override string ToString()
        {
            return ToStringInternal(new List<Unit>());
        }

        public override string ToStringInternal(List<Unit> evaluated)
        {
            if (evaluated.Contains(this))
                return "<" + type + ">";
            evaluated.Add(this);
            return "(" + string.Join(" ", Units.Select(x => x?.ToStringInternal(evaluated)).ToArray()) + ")" + (IsOptional ? "?" : "");
        }
    }

    public class OptionalSequence : Sequence
    {
        public OptionalSequence(params Unit[] units) : base(units)
        {
            IsOptional = true;
        }

        public OptionalSequence(UnitType type, params Unit[] units) : base(type, units)
        {
            IsOptional = true;
        }
    }
}
