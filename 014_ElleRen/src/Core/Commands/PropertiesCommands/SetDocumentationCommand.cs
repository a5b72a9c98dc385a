using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.TextRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the text of one documentation section of each item; an item without the section gets
    /// it. Undo puts back the section's text and exportability, or takes away a section it added.
    /// </summary>
    public class SetDocumentationCommand : Command
    {
        private readonly List<IDocumentable> items;
        private readonly string sectionName;
        private readonly bool isExportable;
        private readonly FormattedText text;
        private readonly Dictionary<IDocumentable, ItemDocumentation> oldSections = new Dictionary<IDocumentable, ItemDocumentation>();

        public SetDocumentationCommand(IEnumerable<IDocumentable> items, string sectionName, bool isExportable, FormattedText text)
            : base(items.ToList())
        {
            this.items = (List<IDocumentable>)Parameter;
            this.sectionName = sectionName ?? ItemDocumentation.MainSectionName;
            this.isExportable = isExportable;
            this.text = text;
        }

        private ItemDocumentation GetSection(IDocumentable item)
        {
            return item.Documentations.FirstOrDefault(x => (x.SectionName ?? ItemDocumentation.MainSectionName) == sectionName);
        }

        public override Command Execute()
        {
            oldSections.Clear();
            foreach (IDocumentable item in items)
                oldSections[item] = GetSection(item)?.Clone();
            Redo();
            return this;
        }

        public override void Undo()
        {
            foreach (IDocumentable item in items)
            {
                ItemDocumentation section = GetSection(item);
                ItemDocumentation old = oldSections[item];
                if (old == null)
                    item.Documentations.Remove(section);
                else
                {
                    section.Documentation = old.Documentation;
                    section.IsExportable = old.IsExportable;
                }
                item.MarkAsChanged();
            }
        }

        public override void Redo()
        {
            foreach (IDocumentable item in items)
            {
                ItemDocumentation section = GetSection(item);
                if (section == null)
                    item.Documentations.Add(new ItemDocumentation(sectionName, new FormattedText(text), isExportable) { Owner = item });
                else
                {
                    section.Documentation = new FormattedText(text);
                    section.IsExportable = isExportable;
                }
                item.MarkAsChanged();
            }
        }
    }
}
