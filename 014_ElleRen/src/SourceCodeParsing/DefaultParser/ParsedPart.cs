/*
 * Records one token match: the definition part that matched, the raw text it came from, and an
 * optional extracted value.
 */
namespace ElleRen.SourceCodeParsing.DefaultParser
{
    public class ParsedPart
    {
        ElleRen.SourceCodeParsing.DefaultParser.DefinitionParts.DefinitionPart parsedBy;

        /// <summary>
        /// Raw token text; ParsedUnit.ParsedFrom concatenates these across its parts.
        /// </summary>
        string parsedFrom;

        /// <summary>
        /// Null when the two-argument constructor is used; ParsedUnit.AssignSemantic skips such
        /// parts, so only parts given a value appear in ParsedUnit.Values.
        /// </summary>
        string value;

        public ElleRen.SourceCodeParsing.DefaultParser.DefinitionParts.DefinitionPart ParsedBy
        {
            get
            {
                return parsedBy;
            }

            set
            {
                parsedBy = value;
            }
        }

        public string ParsedFrom
        {
            get
            {
                return parsedFrom;
            }

            set
            {
                parsedFrom = value;
            }
        }

        public string Value
        {
            get
            {
                return value;
            }

            set
            {
                this.value = value;
            }
        }

        public ParsedPart(ElleRen.SourceCodeParsing.DefaultParser.DefinitionParts.DefinitionPart parsedBy, string parsedFrom, string value)
        {
            this.parsedBy = parsedBy;
            this.parsedFrom = parsedFrom;
            this.value = value;
        }

        /// <summary>
        /// Chains to the three-argument constructor with a null value.
        /// </summary>
        public ParsedPart(ElleRen.SourceCodeParsing.DefaultParser.DefinitionParts.DefinitionPart parsedBy, string parsedFrom)
            : this(parsedBy, parsedFrom, null)
        {
            this.parsedBy = parsedBy;
            this.parsedFrom = parsedFrom;
        }
    }
}
