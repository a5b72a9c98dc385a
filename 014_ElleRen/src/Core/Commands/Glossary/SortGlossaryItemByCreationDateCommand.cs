using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting.Glossary;

namespace ElleRen.Core.Commands.Glossary
{
    /// <summary>
    /// Sorts the items of a glossary by the date they were made, descending or ascending; undo puts back the former order.
    /// </summary>
    public class SortGlossaryItemByCreationDateCommand : GlossaryItemsCommand
    {
        private readonly bool descending;

        public SortGlossaryItemByCreationDateCommand(Projecting.Glossary.Glossary glossary, bool descending)
            : base(glossary)
        {
            this.descending = descending;
        }

        protected override void Change(List<GlossaryItem> items)
        {
            List<GlossaryItem> sorted = (descending ? items.OrderByDescending(x => x.CreationDate) : items.OrderBy(x => x.CreationDate)).ToList();
            items.Clear();
            items.AddRange(sorted);
        }
    }
}
