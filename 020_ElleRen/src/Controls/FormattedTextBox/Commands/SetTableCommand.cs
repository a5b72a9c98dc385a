/*
 * Two undoable layout commands on a TableObject parameter. One sets a row's RelativeBottom and the
 * other sets an entry of ColumnSizes. Each reads the old value at construction, assigns the new
 * value in Execute and Redo and the old one in Undo, and calls CalculateCellsLayout after every
 * assignment.
 */
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering.Objects;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
    public class SetTableRowSizeCommand : Command, ITextEditorCommand, INonProjectCommand
    {
        #region Fields

        private int rowIndex;
        private double newRowSize;
        private double oldRowSize;

        
        #endregion
		
		private TableObject Table { get { return (TableObject)Parameter; } }

		public SetTableRowSizeCommand(TableObject table, int rowIndex, double rowSize)
            : base(table)
        {
            this.rowIndex = rowIndex;
            this.newRowSize = rowSize;
            // The row's value when the command is created is the value Undo restores.
            this.oldRowSize = table.Rows[rowIndex].RelativeBottom;
        }

        #region Overrides of Command

        public override Command Execute()
        {
            Table.Rows[rowIndex].RelativeBottom = newRowSize;
            // Cells are laid out again after each size change; all three methods end with this
            // call.
            Table.CalculateCellsLayout();

            return this;
        }

        public override void Undo()
        {
            Table.Rows[rowIndex].RelativeBottom = oldRowSize;
            Table.CalculateCellsLayout();
        }
        public override void Redo()
        {
            Table.Rows[rowIndex].RelativeBottom = newRowSize;
            Table.CalculateCellsLayout();
        }

        #endregion
    }


    /// <summary>
    /// Resizes one column of the table, following the same pattern as the row command.
    /// </summary>
    public class SetTableColumnSizeCommand : Command, ITextEditorCommand, INonProjectCommand
    {
        #region Fields

        private int columnIndex;
        private double newColumnSize;
        private double oldColumnSize;

		#endregion
		
		private TableObject Table { get { return (TableObject)Parameter; } }
		
		public SetTableColumnSizeCommand(TableObject table, int columnIndex, double columnSize)
            : base(table)
        {
            this.columnIndex = columnIndex;
            this.newColumnSize = columnSize;
            // The column's size when the command is created is the value Undo restores.
            this.oldColumnSize = table.ColumnSizes[columnIndex];
        }

        #region Overrides of Command

        public override Command Execute()
        {
            Table.ColumnSizes[columnIndex] = newColumnSize;
            Table.CalculateCellsLayout();
            return this;
        }

        public override void Undo()
        {
            Table.ColumnSizes[columnIndex] = oldColumnSize;
            Table.CalculateCellsLayout();
        }
        public override void Redo()
        {
            Table.ColumnSizes[columnIndex] = newColumnSize;
            Table.CalculateCellsLayout();
        }

        #endregion
    }
}
