/*
 * A tree node of parsed items: AddItem appends a line or nested block and sets its ParentBlock
 * link.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public class ParsedBlock : ParsedItem
    {
        private List<ParsedItem> parsedItems = new List<ParsedItem>();

        public List<ParsedItem> ParsedItems { get { return parsedItems; } set { parsedItems = value; } }

        public void AddItem(ParsedItem item)
        {
            item.ParentBlock = this;

            parsedItems.Add(item);
        }

        public override string ToString()
        {
            // Each item is preceded by a newline, so the text starts with one, and a null entry
            // adds an empty line.
            return String.Join(" ", parsedItems.Aggregate("", (working, next) => working + Environment.NewLine + (next == null ? null : next.ToString())));
        }
    }
}
