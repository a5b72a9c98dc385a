/*
 * Undoable command that adds a row to a TableObject above or below a given row index. Execute
 * records each row's RelativeBottom before the insert. Undo removes the inserted row, writes those
 * values back by position and recalculates cell layout. Redo only inserts again.
 */
using System.Linq;
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;
using GarreTix.Common.TextRendering.Objects;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
    public class AddTableRowCommand : Command, ITextEditorCommand, INonProjectCommand
    {
        System.Collections.Generic.List<double> oldRowSizes;
        TableObject table;
        private int index;
        private bool above;
        private FormattedText Target => (FormattedText)Parameter;

        public AddTableRowCommand(FormattedText target, TableObject table, int index, bool above) : base(target)
        {
            this.table = table;
            this.index = index;
            this.above = above;
        }

        public override Command Execute()
        {
            // Holds one value per existing row, in row order. It is taken before the insert, so it
            // matches the row list once Undo has removed the new row.
            oldRowSizes = table.Rows.Select(x => x.RelativeBottom).ToList();
            if (above)
            {
                table.InsertNewRow(index);
            }
            else
            {
                // Below: with index 1 the row is inserted at 2.
                table.InsertNewRow(index + 1);
            }
            
            return this;
        }

        public override void Undo()
        {
            if (above)
            {
                table.RemoveRow(index);
            }
            else
            {
                table.RemoveRow(index + 1);
            }
            // Runs after RemoveRow, so table.Rows is back to the snapshot's count and each index
            // lines up with the value saved for it.
            for (int i = 0; i < oldRowSizes.Count; i++)
            {
                table.Rows[i].RelativeBottom = oldRowSizes[i];
            }
            table.CalculateCellsLayout();
        }

        public override void Redo()
        {
            if (above)
            {
                table.InsertNewRow(index);
            }
            else
            {
                table.InsertNewRow(index + 1);
            }
        }
    }
}
