/*
 * Paragraph command that adds a signed amount to the space before and after each paragraph in a
 * range, never going below zero. Original values go into two dictionaries keyed by paragraph as
 * each one is changed. Undo writes them back, and Redo adds the amount again to the current
 * values.
 */
using System;
using System.Collections.Generic;
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
    public class IncreaseSpaceBetweenParagraphsCommand : ParagraphCommand
    {
        private double increase;
        /// <summary>
        /// Original SpaceBefore per paragraph, written back by Undo. Its companion below holds
        /// SpaceAfter.
        /// </summary>
        Dictionary<FormattedParagraph, double> savedSpaceBefore = new Dictionary<FormattedParagraph, double>();
        Dictionary<FormattedParagraph, double> savedSpaceAfter = new Dictionary<FormattedParagraph, double>();

        public IncreaseSpaceBetweenParagraphsCommand(FormattedText target, int start, int length, double increase) : base(target, start, length)
        {
            this.increase = increase;
        }

        protected override void ExecuteParagraphCommand(FormattedParagraph paragraph, int index)
        {
            savedSpaceBefore.Add(paragraph, paragraph.Definition.SpaceBefore);
            savedSpaceAfter.Add(paragraph, paragraph.Definition.SpaceAfter);
            // Space 4 with an increase of -6 becomes 0. Undo puts back 4, and Redo then starts
            // again from that restored 4.
            paragraph.Definition.SpaceBefore = Math.Max(paragraph.Definition.SpaceBefore + increase, 0);
            paragraph.Definition.SpaceAfter = Math.Max(paragraph.Definition.SpaceAfter + increase, 0);
        }

        public override void Undo()
        {
            foreach (var kvp in savedSpaceBefore)
            {
                kvp.Key.Definition.SpaceBefore = kvp.Value;
            }
            foreach (var kvp in savedSpaceAfter)
            {
                kvp.Key.Definition.SpaceAfter = kvp.Value;
                // Raised once per paragraph, in the loop that runs last, after both spacings have
                // been restored.
                kvp.Key.IncreasePositionVersion();
            }
        }

        public override void Redo()
        {
            foreach (var kvp in savedSpaceBefore)
            {
                kvp.Key.Definition.SpaceBefore = Math.Max(kvp.Key.Definition.SpaceBefore + increase, 0);
                kvp.Key.Definition.SpaceAfter = Math.Max(kvp.Key.Definition.SpaceAfter + increase, 0);
                kvp.Key.IncreasePositionVersion();
            }
        }
    }
}
