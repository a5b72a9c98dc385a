/*
 * Undoable command that adds a column to a TableObject next to a given column index, at the index
 * itself (left) or one past it. Execute snapshots the column widths before inserting. Undo removes
 * the same position, puts the widths back and recalculates cell layout. Redo inserts again without
 * taking a new snapshot.
 */
using System.Collections.Generic;
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;
using GarreTix.Common.TextRendering.Objects;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
    public class AddTableColumnCommand : Command, ITextEditorCommand, INonProjectCommand
    {
        /// <summary>
        /// Copy of the widths taken by Execute. Undo reapplies it as a whole.
        /// </summary>
        private List<double> oldColumnSizes;
        private TableObject table;
        private int index;
        private bool left;
        private FormattedText Target => (FormattedText)Parameter;

        public AddTableColumnCommand(FormattedText target, TableObject table, int index, bool left) : base(target)
        {
            this.table = table;
            this.index = index;
            this.left = left;
        }

        public override Command Execute()
        {
            // A new List is built, so later edits to the table's own width list leave the snapshot
            // unchanged.
            oldColumnSizes = new List<double>(table.ColumnSizes);
            if (left)
            {
                table.InsertNewColumn(index);
            }
            else
            {
                // Right side: with index 2 the column is inserted at 3, just after the reference
                // column.
                table.InsertNewColumn(index + 1);
            }
            return this;
        }

        public override void Undo()
        {
            if (left)
            {
                table.RemoveColumn(index);
            }
            else
            {
                table.RemoveColumn(index + 1);
            }
            // Layout is recalculated only after the old widths are back, so cells are placed with
            // those widths.
            table.ColumnSizes = oldColumnSizes;
            table.CalculateCellsLayout();
        }

        public override void Redo()
        {
            if (left)
            {
                table.InsertNewColumn(index);
            }
            else
            {
                table.InsertNewColumn(index + 1);
            }
        }
    }
}
