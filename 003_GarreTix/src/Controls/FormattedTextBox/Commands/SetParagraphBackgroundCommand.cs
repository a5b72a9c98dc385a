/*
 * Sets the background colour of every paragraph in a range as an undoable command. Execute clears
 * the saved colours, then the ParagraphCommand base records each paragraph's current colour and
 * writes the new one. Undo restores the recorded colours, and Redo runs the whole Execute again.
 */
using System.Collections.Generic;
using System.Drawing;
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
    public class SetParagraphBackgroundCommand : ParagraphCommand 
    {
        readonly Dictionary<FormattedParagraph, Color> savedColors = [];
        readonly Color backgroundColor;

        public SetParagraphBackgroundCommand(FormattedText target, int start, int length, Color backgroundColor)
            : base(target, start, length)
        {
            this.backgroundColor = backgroundColor;
        }

        /// <summary>
        /// Clearing is needed because Redo calls Execute again, and re-adding the same paragraphs
        /// with Dictionary.Add would throw.
        /// </summary>
        public override GarreTix.Common.Commands.Command Execute()
        {
            savedColors.Clear();
            return base.Execute();
        }
        protected override void  ExecuteParagraphCommand(FormattedParagraph paragraph, int index)
        {
            // A paragraph with no style is recorded as Color.Transparent.
            if (paragraph.Definition.Style == null)
            {
                savedColors.Add(paragraph, Color.Transparent);
            }
            else
            {
                savedColors.Add(paragraph, paragraph.Definition.Style.BackgroundColor);
            }

            paragraph.Definition.Style.BackgroundColor = backgroundColor;
        }

        public override void  Undo()
        {
            // The position version is raised so the paragraph is treated as changed after the
            // restore.
            foreach (KeyValuePair<FormattedParagraph, Color> kvp in savedColors)
            {
                kvp.Key.Definition.Style.BackgroundColor = kvp.Value;
                kvp.Key.IncreasePositionVersion();
            }
        }

        public override void  Redo()
        {
            // Unlike the sibling commands, Redo visits the range again through Execute, so it
            // records fresh previous colours and affects whatever paragraphs the range covers at
            // that moment.
            Execute();
        }
    }
}
