using System.Collections.Generic;
using ElleRen.Core.Projecting.Glossary;

namespace ElleRen.Core.Commands.Glossary
{
    /// <summary>
    /// Adds an item to a glossary; undo takes it out again.
    /// </summary>
    public class AddGlossaryItemCommand : GlossaryItemsCommand
    {
        private readonly GlossaryItem item;

        public AddGlossaryItemCommand(Projecting.Glossary.Glossary glossary, GlossaryItem item)
            : base(glossary)
        {
            this.item = item;
        }

        protected override void Change(List<GlossaryItem> items)
        {
            item.Glossary = Glossary;
            items.Add(item);
        }
    }
}
