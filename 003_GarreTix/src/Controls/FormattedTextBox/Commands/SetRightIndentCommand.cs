/*
 * Sets the right indent of every paragraph in a range as an undoable command.
 * ExecuteParagraphCommand records each paragraph's old double indent and writes the new value.
 * Undo and Redo replay over that record and raise each paragraph's position version.
 */
using System.Collections.Generic;
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
    public class SetRightIndentCommand : ParagraphCommand 
    {
        readonly Dictionary<FormattedParagraph, double> savedIndents = [];
        readonly double indentValue;
        public SetRightIndentCommand(FormattedText target, int start, int length, double indentValue)
            : base(target, start, length)
        {
            this.indentValue = indentValue;
        }
        /// <summary>
        /// This runs once per paragraph in the range. A paragraph visited twice makes Add throw.
        /// </summary>
        protected override void  ExecuteParagraphCommand(FormattedParagraph paragraph, int index)
        {
            savedIndents.Add(paragraph, paragraph.Definition.RightIndent);
            paragraph.Definition.RightIndent = indentValue;
        }

        public override void  Undo()
        {
            // For example, an indent of 4 that was set to 12 goes back to 4.
            foreach (KeyValuePair<FormattedParagraph, double> kvp in savedIndents)
            {
                kvp.Key.Definition.RightIndent = kvp.Value;
                kvp.Key.IncreasePositionVersion();
            }
        }

        public override void  Redo()
        {
            // Redo uses only the paragraphs recorded during Execute and does not walk the range
            // again.
            foreach (KeyValuePair<FormattedParagraph, double> kvp in savedIndents)
            {
                kvp.Key.Definition.RightIndent = indentValue;
                kvp.Key.IncreasePositionVersion();
            }
        }
    }
}
