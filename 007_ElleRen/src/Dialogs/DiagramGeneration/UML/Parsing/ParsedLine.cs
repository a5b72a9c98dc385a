/*
 * Holds one parsed line as a list of terms, joined by spaces for display; helpers read, slice and
 * search those terms.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public class ParsedLine : ParsedItem
    {
        private List<string> terms = new List<string>();
        public ParsedLine() { }

        public ParsedLine(string text)
        {
            terms.Add(text);
        }

        public List<string> Terms { get { return terms; } set { terms = value; } }

        public override string ToString()
        {
            return String.Join(" ", terms.ToArray());
        }

        /// <summary>
        /// With terms A B C and start 1 the copy holds B C; a start at or past the count gives an
        /// empty line.
        /// </summary>
        public ParsedLine GetSubLine(int start)
        {
            if (terms.Count <= start)
                return new ParsedLine();

            return new ParsedLine { terms = terms.GetRange(start, terms.Count - start) };
        }

        public string TryGetTerm(int index)
        {
            if (terms.Count > index)
            {
                return terms[index];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Terms starting with a double quote are skipped, so a match inside a quoted term does not
        /// count.
        /// </summary>
        public bool ContainsInSymbols(string text)
        {
            foreach (string c in terms)
                if(!c.StartsWith("\"") && c.Contains(text))
                    return true;

            return false;
        }
    }
}
