/*
 * Writes one named documentation section on a list of items, adding the section where an item
 * lacks it. Execute snapshots each item's section, or null if there is none, and then runs redo.
 * Undo restores those snapshots or removes sections that redo added. Consecutive edits of the same
 * section on the same items merge into one command. Every apply marks each item as changed.
 */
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
            // Parameter is the list that the base call built with ToList, so the cast holds and
            // the caller's sequence is enumerated once.
            this.items = (List<IDocumentable>)Parameter;
            // A null name means the main section. GetSection also treats a stored null name as the
            // main section, so either form matches.
            this.sectionName = sectionName ?? ItemDocumentation.MainSectionName;
            this.isExportable = isExportable;
            this.text = text;
        }

        /// <summary>Text typed in quick succession into the same section of the same items is one undo step.</summary>
        public override bool IsAutoCumulative => true;

        public override bool CanBeCumulatedWith(GarreTix.Common.Commands.Command cmd)
        {
            // The items must match in the same order. For example, [A, B] and [B, A] do not merge.
            return base.CanBeCumulatedWith(cmd) && cmd is SetDocumentationCommand newer && newer.sectionName == sectionName && newer.items.SequenceEqual(items);
        }

        /// <summary>Undo puts back the sections as they were before the older command.</summary>
        public override void CumulateWith(GarreTix.Common.Commands.Command command)
        {
            base.CumulateWith(command);
            // Both commands cover the same items, so every entry is replaced by the older
            // command's snapshot.
            foreach (var old in ((SetDocumentationCommand)command).oldSections)
                oldSections[old.Key] = old.Value;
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
                // A null snapshot means redo created the section, so undo removes it. Otherwise
                // the values are copied back into the existing section object.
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
                // An item without the section gets a new one owned by that item.
                if (section == null)
                    item.Documentations.Add(new ItemDocumentation(sectionName, new FormattedText(text), isExportable) { Owner = item });
                else
                {
                    // Each item gets its own FormattedText built from text, rather than the
                    // command's instance.
                    section.Documentation = new FormattedText(text);
                    section.IsExportable = isExportable;
                }
                item.MarkAsChanged();
            }
        }
    }
}
