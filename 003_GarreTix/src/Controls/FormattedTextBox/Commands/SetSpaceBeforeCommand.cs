/*
 * Sets the space before every paragraph in a range as an undoable command. ExecuteParagraphCommand
 * records each paragraph's old value and writes the new one. Undo and Redo replay over that record
 * and raise each paragraph's position version.
 */
using System.Collections.Generic;
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
    public class SetSpaceBeforeCommand : ParagraphCommand 
    {
        private readonly Dictionary<FormattedParagraph, double> savedSpaces = [];
        private readonly double value;
        public SetSpaceBeforeCommand(FormattedText target, int start, int length, double value)
            : base(target, start, length)
        {
            this.value = value;
        }

        /// <summary>
        /// The previous value is saved before the write. Add throws on a repeated paragraph.
        /// </summary>
        protected override void  ExecuteParagraphCommand(FormattedParagraph paragraph, int index)
        {
            savedSpaces.Add(paragraph, paragraph.Definition.SpaceBefore);
            paragraph.Definition.SpaceBefore = value;
        }

        public override void  Undo()
        {
            // For example, a space before of 3 that was set to 9 goes back to 3.
            foreach (KeyValuePair<FormattedParagraph, double> kvp in savedSpaces)
            {
                kvp.Key.Definition.SpaceBefore = kvp.Value;
                kvp.Key.IncreasePositionVersion();
            }
        }

        public override void  Redo()
        {
            // Redo applies the value to the recorded paragraphs only.
            foreach (KeyValuePair<FormattedParagraph, double> kvp in savedSpaces)
            {
                kvp.Key.Definition.SpaceBefore = value;
                kvp.Key.IncreasePositionVersion();
            }
        }
    }
}
