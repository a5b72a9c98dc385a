using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting.Glossary;

namespace ElleRen.Core.Commands.Glossary
{
    /// <summary>
    /// Sorts the items of a glossary by their terms, descending or ascending; undo puts back the former order.
    /// </summary>
    public class SortGlossaryItemByNameCommand : GlossaryItemsCommand
    {
        private readonly bool descending;

        public SortGlossaryItemByNameCommand(Projecting.Glossary.Glossary glossary, bool descending)
            : base(glossary)
        {
            this.descending = descending;
        }

        protected override void Change(List<GlossaryItem> items)
        {
            List<GlossaryItem> sorted = (descending ? items.OrderByDescending(x => x.Term) : items.OrderBy(x => x.Term)).ToList();
            items.Clear();
            items.AddRange(sorted);
        }
    }
}
