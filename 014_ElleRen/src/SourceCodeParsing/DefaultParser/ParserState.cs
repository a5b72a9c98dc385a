/*
 * Tracks where a scanner is in the text: inside a single-line or multi-line comment, inside single
 * or double quotation marks, and the current quotation escape type. The two summary properties are
 * computed from the flags on every read, so they cannot drift out of step with them.
 */
namespace ElleRen.SourceCodeParsing.DefaultParser
{
    public class ParserState
    {
        /// <summary>
        /// All four flags start false and are independent; nothing here prevents a comment flag and
        /// a quotation flag being set together.
        /// </summary>
        bool singleLineComment = false;

        bool multiLineComment = false;

        bool singleQuotationMarks = false;

        bool doubleQuotationMarks = false;

        /// <summary>
        /// Starts at its enum default value until assigned.
        /// </summary>
        QuotationEscapeType escapeType;

        public bool SingleLineComment
        {
            get
            {
                return singleLineComment;
            }

            set
            {
                singleLineComment = value;
            }
        }

        public bool MultiLineComment
        {
            get
            {
                return multiLineComment;
            }

            set
            {
                multiLineComment = value;
            }
        }

        public bool SingleQuotationMarks
        {
            get
            {
                return singleQuotationMarks;
            }

            set
            {
                singleQuotationMarks = value;
            }
        }

        public bool DoubleQuotationMarks
        {
            get
            {
                return doubleQuotationMarks;
            }

            set
            {
                doubleQuotationMarks = value;
            }
        }

        public QuotationEscapeType EscapeType
        {
            get
            {
                return escapeType;
            }

            set
            {
                escapeType = value;
            }
        }

        public bool IsQuotation
        {
            get
            {
                return (singleQuotationMarks || doubleQuotationMarks);
            }
        }

        public bool IsComment
        {
            get
            {
                return singleLineComment || multiLineComment;
            }
        }
    }
}
