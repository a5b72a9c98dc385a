/*
 * Builds a command that sets table border width in the text editor: selected cells come first,
 * then the whole active table, otherwise no command.
 */
namespace ElleRen.Actions.UniversalFormatting
{
    using GarreTix.Common.Commands;
    using GarreTix.Common.TextRendering.Objects;
    using GarreTix.Controls.FormattedTextBox.Commands;
    using ElleRen.Core.CommandProcessing;

    public class SetBorderWidthAction : CommandBuilderAction
    {
        private float width;

        public SetBorderWidthAction(CommandContext context, float width)
            : base(context)
        {
            this.width = width;
        }

        public override Command BuildCommand()
        {
            // Uses the context's TextEditor directly, so this action needs an open editor.
            var cellList = this.Context.TextEditor.GetSelectedCells(false);
            if (cellList != null && cellList.Count > 0)
            {
                return new SetCellBorderWidthCommand(cellList, this.width);
            }

            TableObject table = this.Context.TextEditor.GetActiveTable();
            if (table != null)
            {
                // The table command also receives the context's formatted text.
                return new SetTableBorderWidthCommand(this.Context.FormattedText, table, this.width);
            }

            return null;
        }
    }
}
