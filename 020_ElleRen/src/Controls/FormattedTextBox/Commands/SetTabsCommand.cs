/*
 * Replaces the tab stops of paragraphs with a given list, remembering each paragraph's previous
 * list so it can be put back. ExecuteParagraphCommand records and replaces one paragraph at a
 * time. Undo and Redo then act only on the paragraphs recorded in savedTabs, restoring the saved
 * list or reapplying newTabs.
 */
using System.Collections.Generic;
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
    public class SetTabsCommand : ParagraphCommand
    {
        private List<TabDefinition> newTabs;
        private Dictionary<FormattedParagraph, List<TabDefinition>> savedTabs = new Dictionary<FormattedParagraph, List<TabDefinition>>();

        public SetTabsCommand(FormattedText target, int start, int length, List<TabDefinition> tabs)
            : base (target,start,length)
        {
            this.newTabs = tabs;
        }

        protected override void ExecuteParagraphCommand(FormattedParagraph paragraph, int index)
        {
            // Dictionary.Add throws if the same paragraph comes through twice on one command
            // instance, so each paragraph must be executed once.
            savedTabs.Add(paragraph, paragraph.Definition.Tabs);
            // Each paragraph gets its own copy, so later changes to one paragraph's list do not
            // reach newTabs or the other paragraphs.
            paragraph.Definition.Tabs = new List<TabDefinition>(newTabs);
        }

        public override void Undo()
        {
            foreach (KeyValuePair<FormattedParagraph, List<TabDefinition>> pair in savedTabs)
            {
                pair.Key.Definition.Tabs = pair.Value;
                pair.Key.IncreasePositionVersion();
            }
        }

        public override void Redo()
        {
            foreach (KeyValuePair<FormattedParagraph, List<TabDefinition>> pair in savedTabs)
            {
                // Here the shared newTabs list itself is assigned, not a copy as in
                // ExecuteParagraphCommand.
                pair.Key.Definition.Tabs = newTabs;
                pair.Key.IncreasePositionVersion();
            }
        }
    }
}
