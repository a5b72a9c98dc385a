/*
 * Collects the language settings the default parser reads: unit definitions, separators, comment
 * and quotation symbols, a line joiner, reserved keywords, extra whitespace tokens and a
 * case-sensitivity flag. Definition parts receive it in Matches, where ValuePart consults
 * ReservedKeywords. IsWhitespace treats a term as whitespace when it is blank after trimming or
 * appears exactly in Whitespaces.
 */
using System.Collections.Generic;
using System.Linq;
using ElleRen.SourceCodeParsing.DefaultParser.DefinitionParts;

namespace ElleRen.SourceCodeParsing.DefaultParser
{
    public class ParserDefinition
    {
        bool isCaseSensitive = true;

        /// <summary>
        /// Kept in list order; the setter replaces the list reference.
        /// </summary>
        List<CodeUnitDefinition> units = new List<CodeUnitDefinition>();

        List<string> separators = new List<string>();

        /// <summary>
        /// Block comment delimiters are held as single strings, unlike the quotation marks, which
        /// are lists.
        /// </summary>
        string startCommentSymbol;

        string endCommentSymbol;

        string oneLineCommentSymbol;

        /// <summary>
        /// Start and end marks live in two independent lists; nothing here ties an entry in one to
        /// an entry in the other.
        /// </summary>
        List<string> startQuotationMarks = new List<string>();

        List<string> endQuotationMarks = new List<string>();

        string lineJoiner;

        /// <summary>
        /// ValuePart.Matches tests membership with List.Contains on the untrimmed token, an exact,
        /// case-sensitive comparison.
        /// </summary>
        List<string> reservedKeywords = new List<string>();

        /// <summary>
        /// Extra tokens treated as whitespace besides blank text, matched exactly by IsWhitespace.
        /// </summary>
        List<string> whitespaces = new List<string>();

        public bool IsCaseSensitive
        {
            get
            {
                return isCaseSensitive;
            }

            set
            {
                isCaseSensitive = value;
            }
        }

        public List<CodeUnitDefinition> Units
        {
            get
            {
                return units;
            }

            set
            {
                units = value;
            }
        }

        public List<string> Separators
        {
            get
            {
                return separators;
            }

            set
            {
                separators = value;
            }
        }

        public string StartCommentSymbol
        {
            get
            {
                return startCommentSymbol;
            }

            set
            {
                startCommentSymbol = value;
            }
        }

        public string EndCommentSymbol
        {
            get
            {
                return endCommentSymbol;
            }

            set
            {
                endCommentSymbol = value;
            }
        }

        public string OneLineCommentSymbol
        {
            get
            {
                return oneLineCommentSymbol;
            }

            set
            {
                oneLineCommentSymbol = value;
            }
        }

        public List<string> StartQuotationMarks
        {
            get
            {
                return startQuotationMarks;
            }

            set
            {
                startQuotationMarks = value;
            }
        }

        public List<string> EndQuotationMarks
        {
            get
            {
                return endQuotationMarks;
            }

            set
            {
                endQuotationMarks = value;
            }
        }

        public string LineJoiner
        {
            get
            {
                return lineJoiner;
            }

            set
            {
                lineJoiner = value;
            }
        }

        public List<string> ReservedKeywords
        {
            get
            {
                return reservedKeywords;
            }

            set
            {
                reservedKeywords = value;
            }
        }

        public List<string> Whitespaces
        {
            get
            {
                return whitespaces;
            }

            set
            {
                whitespaces = value;
            }
        }

        public ParserDefinition()
        {
        }

        /// <summary>
        /// The term must not be null. For example, "", "  " and a tab all count via trimming, while
        /// any other token counts only if listed verbatim in Whitespaces.
        /// </summary>
        public bool IsWhitespace(string term)
        {
            if (term.Trim().Length == 0)
                return true;

            if (whitespaces.Contains(term))
                return true;

            return false;
        }
    }
}
