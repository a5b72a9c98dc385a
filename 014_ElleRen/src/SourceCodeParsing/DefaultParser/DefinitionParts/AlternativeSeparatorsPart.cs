/*
 * Matches a token that equals any one of a set of separator strings; EndOfLineSeparator is a
 * shared instance covering the three line-ending forms.
 */
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.SourceCodeParsing.DefaultParser.DefinitionParts
{
    public class AlternativeSeparatorsPart : DefinitionPart
    {
        HashSet<string> texts = new HashSet<string>();

        /// <summary>
        /// Static and shared, so changing its Texts affects every user of this instance.
        /// </summary>
        public static readonly AlternativeSeparatorsPart EndOfLineSeparator = new AlternativeSeparatorsPart(new string[] { "\r", "\n", "\r\n" });

        public HashSet<string> Texts
        {
            get
            {
                return texts;
            }

            set
            {
                texts = value;
            }
        }

        public AlternativeSeparatorsPart(string[] texts)
        {
            foreach (var s in texts)
                this.texts.Add(s);
        }

        /// <summary>
        /// Checks only that the other part's texts are all in this set, so a part with fewer texts
        /// can equal one with more in this direction.
        /// </summary>
        public override bool SyntacticEquals(DefinitionPart part)
        {
            if (!(part is AlternativeSeparatorsPart))
                return false;

            AlternativeSeparatorsPart g = (AlternativeSeparatorsPart)part;
            foreach (var t in g.Texts)
            {
                if (!texts.Contains(t))
                    return false;
            }

            return true;
        }

        public override string ToString()
        {
            return string.Join(", ", texts.ToArray());
        }

        public override ParsedPart Matches(ParserDefinition definition, string text)
        {
            // Exact ordinal comparison; the ParsedPart carries no Value, so
            // ParsedUnit.AssignSemantic does not record separators.
            foreach (var t in texts)
                if (t == text)
                    return new ParsedPart(this, text);

            return null;
        }
    }
}
