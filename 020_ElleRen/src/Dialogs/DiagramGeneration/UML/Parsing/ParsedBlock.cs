/*
 * Groups parsed items; AddItem sets each item's ParentBlock to this block before adding it, while
 * assigning the list through the ParsedItems setter does not.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public class ParsedBlock : ParsedItem
    {
        private List<ParsedItem> parsedItems = new List<ParsedItem>();
        public List<ParsedItem> ParsedItems
        {
            get { return parsedItems; }
            set { parsedItems = value; }
        }

        public void AddItem(ParsedItem item)
        {
            item.ParentBlock = this;
            parsedItems.Add(item);
        }

        /// <summary>
        /// Aggregate puts a newline before every item, so two items give newline, first, newline,
        /// second; Join over a single string returns it unchanged.
        /// </summary>
        public override string ToString()
        {
            return string.Join(" ", new[] { parsedItems.Aggregate("", (working, next) => working + Environment.NewLine + next) });
        }
    }
}
