using System.Collections.Generic;
using ElleRen.Core.Projecting.Glossary;

namespace ElleRen.Core.Commands.Glossary
{
    /// <summary>
    /// A change of the items of a glossary (adding, removing or sorting them): the list is read
    /// before and after the change, so undo and redo put back the same items in the same order.
    /// </summary>
    public abstract class GlossaryItemsCommand : Command, IGlossaryCommand
    {
        private List<GlossaryItem> oldItems;
        private List<GlossaryItem> newItems;

        public Projecting.Glossary.Glossary Glossary
        {
            get { return (Projecting.Glossary.Glossary)Parameter; }
        }

        protected GlossaryItemsCommand(Projecting.Glossary.Glossary glossary)
            : base(glossary)
        {
        }

        /// <summary>Makes the change on the glossary's items.</summary>
        protected abstract void Change(List<GlossaryItem> items);

        public override Command Execute()
        {
            oldItems = new List<GlossaryItem>(Glossary.Items);
            Change(Glossary.Items);
            newItems = new List<GlossaryItem>(Glossary.Items);
            return this;
        }

        public override void Undo()
        {
            SetItems(oldItems);
        }

        public override void Redo()
        {
            SetItems(newItems);
        }

        private void SetItems(List<GlossaryItem> items)
        {
            Glossary.Items.Clear();
            Glossary.Items.AddRange(items);
        }
    }
}
