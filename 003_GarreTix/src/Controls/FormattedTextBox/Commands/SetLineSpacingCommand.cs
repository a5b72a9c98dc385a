/*
 * Sets the line spacing of every paragraph in a range as an undoable command. ParagraphCommand
 * calls ExecuteParagraphCommand for each paragraph, which records the old float spacing before it
 * writes the new one. Undo and Redo walk that record and raise each paragraph's position version.
 */
using System.Collections.Generic;
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
    public class SetLineSpacingCommand : ParagraphCommand
    {
        readonly Dictionary<FormattedParagraph, float> savedLineSpacings = [];
        readonly float lineSpacing;

        public SetLineSpacingCommand(FormattedText target, int start, int length, float lineSpacing)
            : base(target, start, length)
        {
            this.lineSpacing = lineSpacing;
        }

        protected override void ExecuteParagraphCommand(FormattedParagraph paragraph, int index)
        {
            // The old value is recorded before the overwrite. Add throws if the same paragraph
            // comes up twice.
            savedLineSpacings.Add(paragraph, paragraph.Definition.LineSpacing);
            paragraph.Definition.LineSpacing = lineSpacing;
        }

        public override void  Undo()
        {
            // The base Undo is not called, so the saved spacings are the only state restored.
            foreach (KeyValuePair<FormattedParagraph, float> kvp in savedLineSpacings)
            {
                kvp.Key.Definition.LineSpacing = kvp.Value;
                kvp.Key.IncreasePositionVersion();
            }
        }

        public override void  Redo()
        {
            // Redo works from the recorded paragraphs and does not visit the range again.
            foreach (KeyValuePair<FormattedParagraph, float> kvp in savedLineSpacings)
            {
                kvp.Key.Definition.LineSpacing = lineSpacing;
                kvp.Key.IncreasePositionVersion();
            }
        }
    }
}
