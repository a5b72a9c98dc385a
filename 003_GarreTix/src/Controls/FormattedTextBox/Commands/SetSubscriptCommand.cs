/*
 * Turns the editor's saved selection into subscript by passing TextPositionKind.Subscript to the
 * content's SetTextPosition.
 */
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
    public class SetSubscriptCommand : FormatCommand
    {
        public SetSubscriptCommand(IFormattedTextEditor target) : base(target) { }

        protected override void AppyFormat(FormattedText content)
        {
            content.SetTextPosition(SavedSelectionStart, SavedSelectionLength, TextPositionKind.Subscript);
        }
    }
}
