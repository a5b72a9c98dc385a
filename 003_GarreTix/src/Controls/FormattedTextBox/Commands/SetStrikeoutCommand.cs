/*
 * Applies the content's strikeout setting to the editor's saved selection through the
 * FormatCommand pipeline.
 */
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
	public class SetStrikeoutCommand : FormatCommand
	{
        public SetStrikeoutCommand(IFormattedTextEditor target) : base(target) { }

        protected override void AppyFormat(FormattedText content)
        {
            content.SetStrikeout(SavedSelectionStart, SavedSelectionLength, null);
        }

    }
}
