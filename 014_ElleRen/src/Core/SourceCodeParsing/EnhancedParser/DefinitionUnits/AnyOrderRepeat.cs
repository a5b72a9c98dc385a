using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.SourceCodeParsing.EnhancedParser.DefinitionUnits
{
    /// <summary>
    /// This unit type matches when any one or more of the contained units are found multiple times in any order.
    /// </summary>
    public class AnyOrderRepeat : Unit
    {
        public List<Unit> Units { get => units; set => units = value; }

        private List<Unit> units = new List<Unit>();

        public AnyOrderRepeat() { }

        public AnyOrderRepeat(params Unit[] units)
        {
            this.units = units.ToList();
        }

        public override bool Parse(ParserContext context)
        {
            // Records each unit that matched at least once, so required units can be checked once
            // matching stops.
            HashSet<Unit> matchedUnits = new HashSet<Unit>();

            while (context.Position < context.Text.Length)
            {
                context.Begin();
                bool anyMatched = false;
                int before = context.Position;
                foreach (Unit unit in this.units)
                {
                    // A unit that reports success without moving the position counts as no match,
                    // so an empty match can't loop forever.
                    if (unit.Parse(context) && before != context.Position)
                    {
                        anyMatched = true;
                        matchedUnits.Add(unit);
                        break;
                    }
                }
                if (anyMatched) // At least one of the units matched.
                {
                    context.Commit();
                }
                else // No units matched, so we're done looking. (Return true if the Anyorder is optional and the units were not matched at all or false if the units were matched but there should have not been anything else).
                {
                    foreach (Unit unit in this.units)
                    {
                        // Any non-optional unit that never matched fails the whole repeat; the
                        // result then depends only on whether the repeat itself is optional.
                        if (!unit.IsOptional && !matchedUnits.Contains(unit))
                        {
                            context.Rollback();
                            return this.IsOptional;
                        }
                    }

                    // This is reached only when every required unit appeared at least once.
                    context.Commit();
                    break;
                }
            }
            return true;
        }

        public override string ToString()
        {
            List<Unit> evaluated = new List<Unit>();
            return ToStringInternal(evaluated);
        }

        public override string ToStringInternal(List<Unit> evaluated)
        {
            // Guards against cyclic grammars: a unit met again prints as its type instead of
            // recursing.
            if (evaluated.Contains(this))
            {
                return "<" + this.type.ToString() + ">";
            }
            evaluated.Add(this);

            return "(" + string.Join(", ", units.Select(x => x?.ToStringInternal(evaluated)).ToArray()) + ")*";
        }
    }
}
