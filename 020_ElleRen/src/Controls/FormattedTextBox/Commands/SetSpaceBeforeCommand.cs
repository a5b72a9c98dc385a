using System.Collections.Generic;
using ElleRen.Core.TextRendering;

namespace ElleRen.Controls.FormattedTextBox.Commands
{
    public class SetSpaceBeforeCommand : ParagraphCommand
    {
        double value;
        Dictionary<FormattedParagraph, double> savedSpaces = new Dictionary<FormattedParagraph, double>();

        /// <summary>
        /// Initializes a new instance of the SetSpaceBeforeCommand class.
        /// </summary>
        /// <param name="target">The target text.</param>
        /// <param name="start">The start characterPosition.</param>
        /// <param name="length">The length of the selection.</param>
        /// <param name="value">The new value.</param>
        public SetSpaceBeforeCommand(FormattedText target, int start, int length, double value)
            : base(target, start, length)
        {
            this.value = value;
        }

        /// <summary>
        /// Executes the paragraph command.
        /// </summary>
        /// <param name="paragraph">The paragraph to set the value on.</param>
        protected override void ExecuteParagraphCommand(FormattedParagraph paragraph)
        {
            // Records the old spacing before overwriting it. Add throws if a paragraph comes
            // twice, and Execute runs only once because Redo replays the saved values instead.
            savedSpaces.Add(paragraph, paragraph.Definition.SpaceBefore);
            paragraph.Definition.SpaceBefore = value;
        }

        /// <summary>
        /// Undoes this command.
        /// </summary>
        public override void Undo()
        {
            foreach (KeyValuePair<FormattedParagraph, double> item in savedSpaces)
            {
                item.Key.Definition.SpaceBefore = item.Value;
                // Raising the position version makes the layout pick up the restored spacing
                // before this paragraph.
                item.Key.IncreasePositionVersion();
            }
        }

        /// <summary>
        /// Redoes this command.
        /// </summary>
        public override void Redo()
        {
            // Redo reuses the paragraphs recorded by Execute, so paragraphs added to the range
            // since then are not affected.
            foreach (KeyValuePair<FormattedParagraph, double> item in this.savedSpaces)
            {
                item.Key.Definition.SpaceBefore = value;
                item.Key.IncreasePositionVersion();
            }
        }
    }
}
