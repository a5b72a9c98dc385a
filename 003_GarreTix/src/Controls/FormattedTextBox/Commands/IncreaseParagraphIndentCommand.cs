/*
 * Paragraph command that shifts the left and first-line indents of each paragraph in a range by a
 * signed amount, clamping at zero. Each paragraph's two indents are recorded in dictionaries as it
 * is changed. Undo writes them back. Redo adds the amount again to the current values rather than
 * to the saved ones.
 */
using System;
using System.Collections.Generic;
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
    public class IncreaseParagraphIndentCommand : ParagraphCommand
    {
        private double increase;
        /// <summary>
        /// Original LeftIndent per paragraph, written back by Undo. Its companion below holds
        /// FirstLineIndent.
        /// </summary>
        Dictionary<FormattedParagraph, double> savedIndents = new Dictionary<FormattedParagraph, double>();
        Dictionary<FormattedParagraph, double> savedFirstIndents = new Dictionary<FormattedParagraph, double>();

        public IncreaseParagraphIndentCommand(FormattedText target, int start, int length, double increase) : base(target, start, length)
        {
            this.increase = increase;
        }

        protected override void ExecuteParagraphCommand(FormattedParagraph paragraph, int index)
        {
            savedIndents.Add(paragraph, paragraph.Definition.LeftIndent);
            savedFirstIndents.Add(paragraph, paragraph.Definition.FirstLineIndent);
            // Clamped at zero: an indent of 5 with an increase of -10 becomes 0, and Undo returns
            // it to 5.
            paragraph.Definition.LeftIndent = Math.Max(paragraph.Definition.LeftIndent + increase, 0);
            paragraph.Definition.FirstLineIndent = Math.Max(paragraph.Definition.FirstLineIndent + increase, 0);
        }

        public override void Undo()
        {
            foreach (var kvp in savedIndents)
            {
                kvp.Key.Definition.LeftIndent = kvp.Value;
            }
            foreach (var kvp in savedFirstIndents)
            {
                kvp.Key.Definition.FirstLineIndent = kvp.Value;
                // Called once per paragraph, in the second loop, after both indents have been
                // restored. That loop covers the same paragraphs as the first, since Execute fills
                // both dictionaries together.
                kvp.Key.IncreasePositionVersion();
            }
        }

        public override void Redo()
        {
            foreach (var kvp in savedIndents)
            {
                kvp.Key.Definition.LeftIndent = Math.Max(kvp.Key.Definition.LeftIndent + increase, 0);
                // Starts from the current values, so after an Undo this lands on the same result
                // as the first run.
                kvp.Key.Definition.FirstLineIndent = Math.Max(kvp.Key.Definition.FirstLineIndent + increase, 0);
                kvp.Key.IncreasePositionVersion();
            }
        }
    }
}
