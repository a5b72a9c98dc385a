/*
 * Sets the left indent of every paragraph in a range as an undoable command. The ParagraphCommand
 * base walks the range and calls ExecuteParagraphCommand once per paragraph. Undo and Redo then
 * replay over the recorded paragraphs only, without visiting the range again.
 */
using System.Collections.Generic;
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
    public class SetLeftIndentCommand : ParagraphCommand 
    {
        /// <summary>
        /// Maps each visited paragraph to its indent before the change. Add throws if one paragraph
        /// is visited twice.
        /// </summary>
        private readonly Dictionary<FormattedParagraph, double> savedIndents = [];
        private readonly double indentValue;

        public SetLeftIndentCommand(FormattedText target, int start, int length, double indentValue)
            :base(target, start, length)
        {
            this.indentValue = indentValue;
        }

        protected override void  ExecuteParagraphCommand(FormattedParagraph paragraph, int index)
        {
            savedIndents.Add(paragraph, paragraph.Definition.LeftIndent);
            paragraph.Definition.LeftIndent = indentValue;
        }

        public override void  Undo()
        {
            // For example, an indent of 10 changed to 20 is saved as 10, so Undo sets it back to
            // 10. The position version is raised so the layout is worked out again.
            foreach (KeyValuePair<FormattedParagraph, double> kvp in savedIndents)
            {
                kvp.Key.Definition.LeftIndent = kvp.Value;
                kvp.Key.IncreasePositionVersion();
            }
        }

        public override void  Redo()
        {
            // Redo sets the new value only on the paragraphs recorded during Execute.
            foreach (KeyValuePair<FormattedParagraph, double> kvp in savedIndents)
            {
                kvp.Key.Definition.LeftIndent = indentValue;
                kvp.Key.IncreasePositionVersion();
            }
        }
    }
}
