/*
 * Matches a quoted literal by checking that the token begins with the start mark and ends with the
 * end mark; the match keeps the raw text but no Value, so quoted strings are not stored in
 * ParsedUnit.Values. ParseEscapeSymbol is a virtual hook that returns an empty string in this
 * class.
 */
namespace ElleRen.SourceCodeParsing.DefaultParser.DefinitionParts
{
    public class QuotePart : DefinitionPart
    {
        string startQuotationMark;

        string endQuotationMark;

        bool supportEscaping;

        bool isMultiLine;

        string escapeSymbol;

        public string StartQuotationMark
        {
            get
            {
                return startQuotationMark;
            }

            set
            {
                startQuotationMark = value;
            }
        }

        public string EndQuotationMark
        {
            get
            {
                return endQuotationMark;
            }

            set
            {
                endQuotationMark = value;
            }
        }

        public bool SupportEscaping
        {
            get
            {
                return supportEscaping;
            }

            set
            {
                supportEscaping = value;
            }
        }

        public bool IsMultiLine
        {
            get
            {
                return isMultiLine;
            }

            set
            {
                isMultiLine = value;
            }
        }

        public string EscapeSymbol
        {
            get
            {
                return escapeSymbol;
            }

            set
            {
                escapeSymbol = value;
            }
        }

        public QuotePart()
        {
        }

        public virtual string ParseEscapeSymbol(string escapeString)
        {
            return "";
        }

        public override bool SyntacticEquals(DefinitionPart part)
        {
            // Any QuotePart equals any other, regardless of marks or escaping settings.
            if(!(part is QuotePart))
                return false;

            return true;
        }

        public override ParsedPart Matches(ParserDefinition definition, string text)
        {
            // Both marks must be set before matching, as StartsWith and EndsWith throw on null;
            // with the same mark at both ends, a lone mark character satisfies both checks.
            if (text.StartsWith(startQuotationMark) && text.EndsWith(endQuotationMark))
                return new ParsedPart(this, text);

            return null;
        }
    }
}
