/*
 * Formatting command that applies a TextStyle to the selection saved by FormatCommand, which
 * handles the snapshot, Undo and Redo.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.TextRendering;

namespace ElleRen.Controls.FormattedTextBox.Commands
{
    class SetTextStyleCommand : FormatCommand
    {
        private TextStyle textStyle;
        public SetTextStyleCommand(IFormattedTextEditor target, TextStyle textStyle)
            : base(target)
        {
            this.textStyle = textStyle;
        }

        protected override void AppyFormat(FormattedText content)
        {
            // Applies the style over the range the base class saved at construction.
            content.SetStyle(SavedSelectionStart, SavedSelectionLength, textStyle);
        }
    }
}
