/*
 * Three combinators that build grammar rules from other units. Each try at a unit is wrapped in
 * context.Begin and then either Commit or Rollback, so a failed try leaves the position where it
 * was. Each Parse opens its own Begin first and ends with Accept or Reject, which close it.
 * Alternative picks the first unit that reads text. AnyOrder takes units in any order until none
 * reads more. Repeat reads its unit sequence until a round fails.
 */
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.SourceCodeParsing.EnhancedParser.DefinitionUnits
{
    /// <summary>
    /// The first of the units that reads something; an optional unit that reads nothing counts only
    /// when no other matches.
    /// </summary>
    public class Alternative : Unit
    {
        public List<Unit> Units { get; set; }

        public Alternative(params Unit[] units)
        {
            Units = units.ToList();
        }

        public override bool Parse(ParserContext context)
        {
            context.Begin();
            // The start position tells apart a unit that read text from one that only succeeded
            // without reading anything.
            int start = context.Position;
            bool emptyMatch = false;
            foreach (Unit unit in Units)
            {
                context.Begin();
                if (unit.Parse(context))
                {
                    if (context.Position > start)
                    {
                        context.Commit();
                        return Accept(context);
                    }
                    // An empty success is rolled back too, so later units still get a try. With
                    // units (optional X, "a") on input "a", X succeeds empty, and then "a" reads
                    // one character and wins.
                    emptyMatch = true;
                }
                context.Rollback();
            }
            // The empty success is accepted at the start position only after every unit has been
            // tried.
            return emptyMatch ? Accept(context) : Reject(context);
        }

        public override string ToString()
        {
            return ToStringInternal(new List<Unit>());
        }

        public override string ToStringInternal(List<Unit> evaluated)
        {
            // A unit met again in a cyclic grammar is shown only as its type in angle brackets,
            // which stops endless recursion.
            if (evaluated.Contains(this))
                return "<" + type + ">";
            evaluated.Add(this);
            return "(" + string.Join(" | ", Units.Select(x => x?.ToStringInternal(evaluated)).ToArray()) + ")";
        }
    }

    /// <summary>
    /// Each unit at most once, in any order; the ones that are not optional must all be there.
    /// </summary>
    public class AnyOrder : Unit
    {
        public List<Unit> Units { get; set; }

        public AnyOrder(params Unit[] units)
        {
            Units = units.ToList();
        }

        public override bool Parse(ParserContext context)
        {
            context.Begin();
            var matched = new HashSet<Unit>();
            bool progress = true;
            // Each pass takes the first unmatched unit that reads text, then starts again from the
            // front. The loop ends on the first pass where no unit reads anything.
            while (progress)
            {
                progress = false;
                foreach (Unit unit in Units.Where(x => !matched.Contains(x)))
                {
                    int before = context.Position;
                    context.Begin();
                    // A unit that succeeds without reading text is rolled back and never counts as
                    // matched.
                    if (unit.Parse(context) && context.Position > before)
                    {
                        context.Commit();
                        matched.Add(unit);
                        progress = true;
                        break;
                    }
                    context.Rollback();
                }
            }
            if (Units.Any(x => !x.IsOptional && !matched.Contains(x)))
                return Reject(context);
            return Accept(context);
        }
    }

    /// <summary>
    /// The units in order, again and again: at least Minimum times.
    /// </summary>
    public class Repeat : Unit
    {
        public List<Unit> Units { get; set; }

        public int Minimum { get; set; }

        public Repeat(params Unit[] units) : this(0, units)
        {
        }

        public Repeat(int minimum, params Unit[] units)
        {
            Minimum = minimum;
            Units = units.ToList();
        }

        public override bool Parse(ParserContext context)
        {
            context.Begin();
            int count = 0;
            while (!context.AtEnd)
            {
                int before = context.Position;
                context.Begin();
                // Every unit must parse in order, and All stops at the first failure. A round that
                // fails or reads nothing is undone and ends the loop, so an empty round cannot
                // repeat forever.
                if (!Units.All(x => x.Parse(context)) || context.Position == before)
                {
                    context.Rollback();
                    break;
                }
                context.Commit();
                count++;
            }
            // For example, with Minimum 2 and only one complete round, the Repeat is rejected.
            return count >= Minimum ? Accept(context) : Reject(context);
        }
    }
}
