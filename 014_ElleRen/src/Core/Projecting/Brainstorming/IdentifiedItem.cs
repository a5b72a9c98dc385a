using System.Collections.Generic;
using ElleRen.Core.MetaModel;
using GarreTix.Common.TextRendering;

namespace ElleRen.Core.Projecting.Brainstorming
{
    /// <summary>
    /// A piece of a brainstorming session's text marked as something for the model: an element of
    /// an element type, a stereotype, documentation, a glossary term or a chain. Items nest: an
    /// element's nested items become its fields, stereotypes and documentation.
    /// </summary>
    public class IdentifiedItem
    {
        private readonly List<IdentifiedItem> nestedItems = new List<IdentifiedItem>();

        public IdentifiedItem(BrainstormingSession session)
        {
            Session = session;
        }

        public BrainstormingSession Session { get; }

        public IdentifiedItemKind Kind { get; set; }

        public string Name { get; set; } = "";

        /// <summary>The formatted text of a documentation item; null for the other kinds.</summary>
        public FormattedText FormattedText { get; set; }

        /// <summary>The type of the element that an element item becomes.</summary>
        public ElementType ElementType { get; set; }

        public IdentifiedItem Parent { get; private set; }

        public IReadOnlyList<IdentifiedItem> NestedItems
        {
            get { return nestedItems; }
        }

        /// <summary>Nests the item here, taking it from the parent it had.</summary>
        public void AddNestedItem(IdentifiedItem item)
        {
            item.Parent?.RemoveNestedItem(item);
            nestedItems.Add(item);
            item.Parent = this;
        }

        public void RemoveNestedItem(IdentifiedItem item)
        {
            if (nestedItems.Remove(item))
                item.Parent = null;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
