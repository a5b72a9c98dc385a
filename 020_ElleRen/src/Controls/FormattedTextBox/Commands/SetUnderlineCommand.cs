/*
 * Underlines text using the selection start and length kept by the FormatCommand base, which
 * supplies everything else about running the command.
 */
using ElleRen.Core.TextRendering;

namespace ElleRen.Controls.FormattedTextBox.Commands
{
    class SetUnderlineCommand : FormatCommand
    {
        public SetUnderlineCommand(ElleRen.Core.CommandProcessing.IFormattedTextEditor target)
            : base(target)
        {
        }

        protected override void AppyFormat(FormattedText content)
        {
            content.SetUnderline(this.SavedSelectionStart, this.SavedSelectionLength);
        }


    }
}
