/*
 * Applies the content's italic setting to the editor's saved selection through the FormatCommand
 * pipeline.
 */
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
	public class SetItalicCommand : FormatCommand
	{
        public SetItalicCommand(IFormattedTextEditor target) : base(target) { }

        protected override void AppyFormat(FormattedText content)
        {
            content.SetItalic(SavedSelectionStart, SavedSelectionLength, null);
        }

    }
}
