/*
 * A nested selection that points to one table cell by column and row, with Clone giving an
 * independent copy.
 */
namespace GarreTix.Common.TextRendering
{
    public class TableSelection : NestedSelection
    {
        public int RowIndex { get; private set; }
        public int ColumnIndex { get; private set; }


        public TableSelection()
        {
        }

        /// <summary>
        /// Takes the column before the row, which is the reverse of the property order.
        /// </summary>
        public TableSelection(int columnIndex, int rowIndex)
        {
            this.RowIndex = rowIndex;
            this.ColumnIndex = columnIndex;
        }

        public TableSelection(TableSelection selection)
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
