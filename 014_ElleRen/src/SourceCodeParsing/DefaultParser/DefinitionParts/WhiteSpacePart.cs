/*
 * Matches a token consisting only of whitespace; the match records the text without a Value, so it
 * contributes nothing to ParsedUnit.Values, and any WhiteSpacePart is syntactically equal to any
 * other.
 */
namespace ElleRen.SourceCodeParsing.DefaultParser.DefinitionParts
{
    public class WhiteSpacePart : DefinitionPart
    {
        /// <summary>
        /// Shared instance, so changing its settings affects every user.
        /// </summary>
        public static readonly WhiteSpacePart Default = new WhiteSpacePart();
        bool includeSpace = true;
        bool includeTabs = true;
        bool includeLineEnds = true;

        public bool IncludeSpace
        {
            get
            {
                return includeSpace;
            }

            set
            {
                includeSpace = value;
            }
        }

        public bool IncludeTabs
        {
            get
            {
                return includeTabs;
            }

            set
            {
                includeTabs = value;
            }
        }

        public bool IncludeLineEnds
        {
            get
            {
                return includeLineEnds;
            }

            set
            {
                includeLineEnds = value;
            }
        }

        public WhiteSpacePart()
        {
        }

        public override bool SyntacticEquals(DefinitionPart part)
        {
            if(!(part is WhiteSpacePart))
                return false;

            return true;
        }

        public override ParsedPart Matches(ParserDefinition definition, string text)
        {
            // An empty token also matches, since trimming leaves it empty; null text throws from
            // Trim.
            if(text.Trim() == "")
                return new ParsedPart(this, text);

            return null;
        }
    }
}
