using System.Linq;

namespace ElleRen.Core.SourceCodeParsing.EnhancedParser.DefinitionUnits
{
    /// <summary>
    /// The end of a line (spaces and tabs before it included), or the end of the text.
    /// </summary>
    public class LineEnd : Unit
    {
        public override bool Parse(ParserContext context)
        {
            context.Begin();
            while (!context.AtEnd && (context.CurrentChar == ' ' || context.CurrentChar == '\t'))
                context.Position++;
            if (context.AtEnd)
                return Accept(context);
            if (context.IsAt("\r\n"))
                context.Position += 2;
            else if (context.CurrentChar == '\n')
                context.Position++;
            else
                return Reject(context);
            return Accept(context);
        }
    }

    /// <summary>
    /// The rest of the current line with its end.
    /// </summary>
    public class AnyLine : Unit
    {
        public override bool Parse(ParserContext context)
        {
            context.Begin();
            if (context.AtEnd)
                return Reject(context);
            context.MoveToNextLine();
            return Accept(context);
        }
    }

    /// <summary>
    /// A whole line that none of the units matches at its start.
    /// </summary>
    public class NotLine : Unit
    {
        private readonly Unit[] units;

        public NotLine(params Unit[] units)
        {
            this.units = units;
        }

        public override bool Parse(ParserContext context)
        {
            context.Begin();
            if (context.AtEnd)
                return Reject(context);
            foreach (Unit unit in units)
            {
                int before = context.Position;
                context.Begin();
                bool matched = unit.Parse(context) && context.Position > before;
                context.Rollback();
                if (matched)
                    return Reject(context);
            }
            context.MoveToNextLine();
            return Accept(context);
        }
    }
}
