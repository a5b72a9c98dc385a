/*
 * Marks a position inside a table by column and row index. Clone copies both indices through the
 * copy constructor.
 */
using ElleRen.Core.Generation.Documentation;

namespace ElleRen.Core.TextRendering
{
    public class TableSelection : NestedSelection
    {
        public int RowIndex { get; private set; }
        public int ColumnIndex { get; private set; }

        public TableSelection() : base() { }

        /// <summary>
        /// The arguments take the column first and then the row, the reverse of the property order.
        /// </summary>
        public TableSelection(
            int columnIndex, int rowIndex)
        {
            this.RowIndex = rowIndex;
            this.ColumnIndex = columnIndex;
        }

        public TableSelection(
            TableSelection selection)
        {
            this.RowIndex = selection.RowIndex;
            this.ColumnIndex = selection.ColumnIndex;
        }

        public override NestedSelection Clone()
        {
            return new TableSelection(this);
        }
    }
}
