/*
 * Moves one tab stop to a new offset in every paragraph the base ParagraphCommand visits. Execute
 * first records the offset that changedTab has now. Each paragraph then either has its tab at that
 * offset moved, or gets a new tab at the new offset with changedTab's alignment. Undo moves the
 * shifted tabs back and removes the added ones, and Redo does the reverse.
 */
using System.Collections.Generic;
using ElleRen.Core.TextRendering;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Controls.FormattedTextBox.Commands
{
    public class SetTabOffsetCommand : ParagraphCommand
    {
        /// <summary>
        /// Supplies both the offset to look for and the alignment used for tabs that must be
        /// created.
        /// </summary>
        TabDefinition changedTab;
        double oldOffset;
        double newOffset;

        /// <summary>
        /// Tabs created for paragraphs that had no tab at oldOffset, keyed by paragraph so they can
        /// be removed on Undo.
        /// </summary>
        Dictionary<FormattedParagraph, TabDefinition> newTabs = new Dictionary<FormattedParagraph, TabDefinition>();
        /// <summary>
        /// Existing tab objects whose Offset was moved. Undo sets all of them back to the one
        /// shared oldOffset.
        /// </summary>
        HashSet<TabDefinition> changedTabOffsets = new HashSet<TabDefinition>();

        public SetTabOffsetCommand(FormattedText target, int start, int length, TabDefinition changedTab, double newOffset)
            : base(target, start, length)
        {
            this.changedTab = changedTab;
            this.newOffset = newOffset;
        }

        protected override void ExecuteParagraphCommand(FormattedParagraph paragraph)
        {
            // Example: changedTab is at 2.0 and newOffset is 3.5. A paragraph with a tab at 2.0
            // has that tab moved to 3.5. A paragraph without one gets a new tab at 3.5.
            TabDefinition tab = paragraph.Definition.GetTab(oldOffset);
            if (tab != null)
            {
                this.changedTabOffsets.Add(tab);
                tab.Offset = newOffset;
            }
            else
            {
                TabDefinition newTab = new TabDefinition(changedTab.Alignment, newOffset);
                paragraph.Definition.Tabs.Add(newTab);
                this.newTabs.Add(paragraph, newTab);
            }
        }

        public override ElleRen.Core.Commands.Command Execute()
        {
            // This must be captured before base.Execute, because ExecuteParagraphCommand looks
            // tabs up by oldOffset. It is read before any tab, including changedTab itself, is
            // moved.
            this.oldOffset = changedTab.Offset;
            return base.Execute();
        }

        public override void Undo()
        {
            foreach (TabDefinition tab in changedTabOffsets)
            {
                tab.Offset = this.oldOffset;
            }

            foreach (KeyValuePair<FormattedParagraph, TabDefinition> item in this.newTabs)
            {
                item.Key.Definition.Tabs.Remove(item.Value);
                item.Key.IncreasePositionVersion();
            }
        }

        public override void Redo()
        {
            foreach (TabDefinition tab in changedTabOffsets)
            {
                tab.Offset = this.newOffset;
            }

            // The same tab objects created during Execute are added back, so a later Undo can
            // remove them again by reference.
            foreach (KeyValuePair<FormattedParagraph, TabDefinition> item in this.newTabs)
            {
                item.Key.Definition.Tabs.Add(item.Value);
                item.Key.IncreasePositionVersion();
            }
        }
    }
}
