/*
 * Matches a whole comment token by its start and end delimiters, keeping the full text, delimiters
 * included, as the parsed value.
 */
namespace ElleRen.SourceCodeParsing.DefaultParser.DefinitionParts
{
    public class CommentPart : DefinitionPart
    {
        bool isMultiLine = false;

        string commentStart;

        string commentEnd;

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

        public string CommentStart
        {
            get
            {
                return commentStart;
            }

            set
            {
                commentStart = value;
            }
        }

        public string CommentEnd
        {
            get
            {
                return commentEnd;
            }

            set
            {
                commentEnd = value;
            }
        }

        /// <summary>
        /// Any CommentPart equals any other, whatever its delimiters or line mode.
        /// </summary>
        public override bool  SyntacticEquals(DefinitionPart part)
        {
 	        if(!(part is CommentPart))
                return false;

            return true;
        }

        public override ParsedPart Matches(ParserDefinition definition, string text)
        {
            if (text.StartsWith(commentStart) && text.EndsWith(commentEnd))
                return new ParsedPart(this, text, text);

            return null;
        }
    }
}
