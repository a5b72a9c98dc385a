using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
	/// <summary>
	/// Applies underline to the saved selection; undo and redo come from the base command.
	/// </summary>
	public class SetUnderlineCommand : FormatCommand
	{
        public SetUnderlineCommand(IFormattedTextEditor target) : base(target) { }

        protected override void AppyFormat(FormattedText content)
        {
            content.SetUnderline(SavedSelectionStart, SavedSelectionLength, null);
        }

    }
}
