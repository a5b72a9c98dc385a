/*
 * Assigns a Numbering object to the style of every paragraph in a range as an undoable command.
 * Each paragraph's previous Numbering reference is recorded on execute. Undo puts it back, Redo
 * reassigns the one shared instance, and both raise the position version.
 */
using System.Collections.Generic;
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
    public class SetNumberingCommand : ParagraphCommand
    {
        readonly Dictionary<FormattedParagraph, Numbering> savedNumberings = [];
        readonly Numbering numbering;

        public SetNumberingCommand(FormattedText target, int start, int length, Numbering numbering)
            : base(target, start, length)
        {
            this.numbering = numbering;
        }

        /// <summary>
        /// Requires paragraph.Definition.Style to be non-null, since both lines go through it.
        /// </summary>
        protected override void ExecuteParagraphCommand(FormattedParagraph paragraph, int index)
        {
            savedNumberings.Add(paragraph, paragraph.Definition.Style.Numbering);
            // Every paragraph in the range gets the same Numbering instance, so a later change to
            // it shows in all of them.
            paragraph.Definition.Style.Numbering = numbering;
        }

        public override void  Undo()
        {
            foreach (KeyValuePair<FormattedParagraph, Numbering> kvp in savedNumberings)
            {
                // This restores the recorded reference for each paragraph, including a null
                // reference if that was what it held.
                kvp.Key.Definition.Style.Numbering = kvp.Value;
                kvp.Key.IncreasePositionVersion();
            }
        }

        public override void  Redo()
        {
            foreach (KeyValuePair<FormattedParagraph, Numbering> kvp in savedNumberings)
            {
                kvp.Key.Definition.Style.Numbering = numbering;
                kvp.Key.IncreasePositionVersion();
            }
        }
    }
}
