namespace ElleRen.Core.SourceCodeParsing.EnhancedParser.DefinitionUnits
{
    /// <summary>
    /// A bracketed block from Open to the Close that balances it. With ProcessQuotes, brackets in
    /// quoted text do not count; with ProcessSequences, the block definition of its type parses its
    /// content.
    /// </summary>
    public class Block : Unit
    {
        public string Open { get; }

        public string Close { get; }

        public bool ProcessSequences { get; set; }

        public bool ProcessQuotes { get; set; }

        public Block(UnitType type, string open, string close, bool processSequences = false, bool processQuotes = false)
        {
            this.type = type;
            Open = open;
            Close = close;
            ProcessSequences = processSequences;
            ProcessQuotes = processQuotes;
        }

        public override bool Parse(ParserContext context)
        {
            context.Begin();
            if (!context.IsAt(Open))
                return Reject(context);
            context.Position += Open.Length;
            int contentStart = context.Position;
            int depth = 1;
            while (!context.AtEnd)
            {
                // quoted text and comments may hold brackets that do not count (a comment block
                // reads its own text)
                if (ProcessQuotes && (SkipQuote(context) || type != UnitType.Comment && context.SkipComment(out _)))
                    continue;
                if (context.IsAt(Close))
                {
                    context.Position += Close.Length;
                    if (--depth == 0)
                    {
                        string content = context.Text.Substring(contentStart, context.Position - Close.Length - contentStart);
                        Accept(context, ProcessSequences);
                        if (type != UnitType._Irrelevant)
                            context.LastPart.Content = content;
                        return true;
                    }
                    continue;
                }
                if (Open != Close && context.IsAt(Open))
                {
                    context.Position += Open.Length;
                    depth++;
                    continue;
                }
                context.Position++;
            }
            return Reject(context);
        }

        private static bool SkipQuote(ParserContext context)
        {
            foreach (Quote quote in context.Quotes)
            {
                int before = context.Position;
                if (quote.Parse(context) && context.Position > before)
                    return true;
            }
            return false;
        }

        public override string ToString()
        {
            return Open + "<" + type + ">" + Close;
        }
    }

    /// <summary>
    /// All the rest of the text, as a block of its type.
    /// </summary>
    public class BlockToEnd : Unit
    {
        public BlockToEnd(UnitType type)
        {
            this.type = type;
        }

        public override bool Parse(ParserContext context)
        {
            context.Begin();
            context.Position = context.Text.Length;
            return Accept(context, true);
        }
    }
}
