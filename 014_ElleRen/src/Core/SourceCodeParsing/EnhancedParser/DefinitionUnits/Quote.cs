namespace ElleRen.Core.SourceCodeParsing.EnhancedParser.DefinitionUnits
{
    /// <summary>
    /// A quoted text from Start to End. Escape stands for an escape in it: followed by
    /// EscapedLength characters that it escapes ("\" and 1 for \"), or with 0 the whole escape
    /// itself ("" in a verbatim string).
    /// </summary>
    public class Quote : Unit
    {
        public string Start { get; }

        public string End { get; }

        public string Escape { get; }

        public int EscapedLength { get; }

        public Quote(string start, string end, string escape, int escapedLength = 1)
        {
            Start = start;
            End = end;
            Escape = escape;
            EscapedLength = escapedLength;
        }

        public override bool Parse(ParserContext context)
        {
            context.Begin();
            if (!context.IsAt(Start))
                return Reject(context);
            context.Position += Start.Length;
            while (!context.AtEnd)
            {
                if (!string.IsNullOrEmpty(Escape) && context.IsAt(Escape))
                {
                    context.Position += Escape.Length + EscapedLength;
                    continue;
                }
                if (context.IsAt(End))
                {
                    context.Position += End.Length;
                    return Accept(context);
                }
                context.Position++;
            }
            return Reject(context);
        }

        public override string ToString()
        {
            return Start + "..." + End;
        }
    }
}
