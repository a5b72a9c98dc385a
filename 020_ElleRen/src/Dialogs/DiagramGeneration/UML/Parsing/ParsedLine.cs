/*
 * Holds a line as a list of terms and offers slicing, bounds-checked reading and unquoted
 * searching.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public class ParsedLine : ParsedItem
    {
        private List<string> terms = new List<string>();
        public List<string> Terms
        {
            get { return terms; }
            set { terms = value; }
        }

        public ParsedLine()
        {
        }
        public ParsedLine(string text)
        {
            terms.Add(text);
        }

        public override string ToString()
        {
            return string.Join(" ", terms.ToArray());
        }

        /// <summary>
        /// Copies the terms from start onward; a start at or past the end gives an empty line, e.g.
        /// terms a b c with start 1 give b c.
        /// </summary>
        public ParsedLine GetSubLine(int start)
        {
            if (terms.Count <= start)
                return new ParsedLine();

            return new ParsedLine
            {
                terms = terms.GetRange(start, terms.Count - start),
            };
        }

        public string TryGetTerm(int index)
        {
            if (terms.Count > index)
                return terms[index];

            return null;
        }

        /// <summary>
        /// Skips terms beginning with a double quote and matches by substring, so -&gt; is found
        /// inside a term such as a-&gt;b.
        /// </summary>
        public bool ContainsInSymbols(string text)
        {
            foreach(var term in terms)
            {
                if (!term.StartsWith("\"") && term.Contains(text))
                    return true;
            }

            return false;
        }
    }
}
