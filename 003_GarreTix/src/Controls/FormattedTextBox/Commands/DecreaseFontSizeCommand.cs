/*
 * Format command that lowers the font size over the selection recorded when the command was built.
 * FormatCommand does the saving for undo and redo.
 */
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
    public class DecreaseFontSizeCommand : FormatCommand
    {
        public DecreaseFontSizeCommand(IFormattedTextEditor target) : base(target)
        {
        }

        protected override void AppyFormat(FormattedText content)
        {
            content.DecreaseFontSize(SavedSelectionStart, SavedSelectionLength);
        }
    }
}
