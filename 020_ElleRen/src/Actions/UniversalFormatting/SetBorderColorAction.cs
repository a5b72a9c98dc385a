/*
 * Builds a command that colors table borders in the text editor: selected cells come first, then
 * the whole active table, otherwise no command.
 */
namespace ElleRen.Actions.UniversalFormatting
{
    using System.Drawing;

    using GarreTix.Common.Commands;
    using GarreTix.Common.TextRendering.Objects;
    using GarreTix.Controls.FormattedTextBox.Commands;
    using ElleRen.Core.CommandProcessing;

    public class SetBorderColorAction : CommandBuilderAction
    {
        private Color color;

        public SetBorderColorAction(CommandContext context, Color color)
            : base(context)
        {
            this.color = color;
        }

        public override Command BuildCommand()
        {
            // Uses the context's TextEditor directly, so this action needs an open editor.
            var cellList = this.Context.TextEditor.GetSelectedCells(false);
            if (cellList != null && cellList.Count > 0)
            {
                return new SetCellBorderColorCommand(cellList, this.color);
            }

            TableObject table = this.Context.TextEditor.GetActiveTable();
            if (table != null)
            {
                // The table command also receives the context's formatted text together with the
                // table.
                return new SetTableBorderColorCommand(this.Context.FormattedText, table, this.color);
            }

            return null;
        }
    }
}
