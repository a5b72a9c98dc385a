/*
 * Undoable change of horizontal alignment for the paragraphs of a range in a formatted text.
 * ExecuteParagraphCommand receives one paragraph at a time, records its previous alignment and
 * sets the new one. Undo and Redo walk the recorded paragraphs, assign the old or new alignment,
 * and increase each paragraph's position version.
 */
using System.Collections.Generic;
using ElleRen.Core.TextRendering;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Controls.FormattedTextBox.Commands
{
    public class SetAlignmentCommand : ParagraphCommand
    {
		private HorizontalAlignment alignment;
        private Dictionary<FormattedParagraph, HorizontalAlignment> savedAlignments = new Dictionary<FormattedParagraph, HorizontalAlignment>();
		
		
		public SetAlignmentCommand(FormattedText target, int start, int length, HorizontalAlignment alignment): base(target, start, length)
        {
            this.alignment = alignment;
        }
        protected override void ExecuteParagraphCommand(FormattedParagraph paragraph)
        {
            // Dictionary.Add throws on a paragraph that is already recorded, so each paragraph
            // must be passed only once.
            savedAlignments.Add(paragraph, paragraph.Definition.HorizontalAlignment);
            paragraph.Definition.HorizontalAlignment = alignment;
        }

        public override void Undo()
        {
            foreach (var item in savedAlignments)
            {
                item.Key.Definition.HorizontalAlignment = item.Value;
                item.Key.IncreasePositionVersion();
            }
        }
        /// <summary>
        /// Redo reuses the recorded paragraphs instead of calling ExecuteParagraphCommand again,
        /// which would add duplicate keys.
        /// </summary>
        public override void Redo()
        {
            foreach (var item in savedAlignments)
            {
                item.Key.Definition.HorizontalAlignment = alignment;
                item.Key.IncreasePositionVersion();
            }
        }
    }
}
