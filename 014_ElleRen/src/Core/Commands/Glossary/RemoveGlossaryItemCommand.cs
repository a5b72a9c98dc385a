using System.Collections.Generic;
using ElleRen.Core.Projecting.Glossary;

namespace ElleRen.Core.Commands.Glossary
{
    /// <summary>
    /// Removes an item from a glossary; undo puts it back in its place.
    /// </summary>
    public class RemoveGlossaryItemCommand : GlossaryItemsCommand
    {
        private readonly GlossaryItem item;

        public RemoveGlossaryItemCommand(Projecting.Glossary.Glossary glossary, GlossaryItem item)
            : base(glossary)
        {
            this.item = item;
        }

        protected override void Change(List<GlossaryItem> items)
        {
            items.Remove(item);
        }
    }
}
