/*
 * Matches a fixed keyword: Name is the word to recognise and Value is what the match reports, so a
 * keyword built without a value matches but stores nothing in ParsedUnit.Values. The shorter
 * constructors default to a null value and culture-invariant comparison.
 */
using System;

namespace ElleRen.SourceCodeParsing.DefaultParser.DefinitionParts
{
    public class KeywordPart : DefinitionPart
    {
        string name;

        string value;

        /// <summary>
        /// Applied only in Matches, not in SyntacticEquals.
        /// </summary>
        StringComparison stringComparison;

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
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

        public StringComparison StringComparison
        {
            get
            {
                return stringComparison;
            }

            set
            {
                stringComparison = value;
            }
        }

        public KeywordPart(string name)
            : this(name, null, StringComparison.InvariantCulture)
        {
        }

        public KeywordPart(string name, string value)
            : this(name, value, StringComparison.InvariantCulture)
        {
        }

        public KeywordPart(string name, StringComparison stringComparison)
            : this(name, null, stringComparison)
        {
        }

        public KeywordPart(string name, string value, StringComparison stringComparison)
        {
            this.name = name;
            this.value = value;
            this.stringComparison = stringComparison;
        }

        public override bool SyntacticEquals(DefinitionPart part)
        {
            if(!(part is KeywordPart))
                return false;

            // Only names count, compared ordinally; value and comparison mode are ignored.
            if (((KeywordPart)part).name != this.name)
                return false;

            return true;
        }

        public override string ToString()
        {
            return name;
        }

        public override ParsedPart Matches(ParserDefinition definition, string text)
        {
            // Surrounding whitespace is trimmed first, so " class " matches name "class"; with
            // OrdinalIgnoreCase, "Class" would match too. Null text gives no match.
            if (text != null && text.Trim().Equals(name, this.stringComparison))
                return new ParsedPart(this, text, value);
            
            return null;
        }
    }
}
