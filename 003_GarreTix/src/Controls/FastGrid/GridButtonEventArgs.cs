/*
 * Reports which GridButton was clicked and the row and column indexes of its cell. All three
 * values are fixed by the constructor and can only be read.
 */
namespace GarreTix.Controls.FastGrid
{
    public class GridButtonEventArgs : System.EventArgs
    {
        private GridButton clickedButton;
        private int rowIndex;
        private int columnIndex;

        public GridButton ClickedButton
        {
            get
            {
                return clickedButton;
            }
        }

        public int RowIndex
        {
            get
            {
                return rowIndex;
            }
        }

        public int ColumnIndex
        {
            get
            {
                return columnIndex;
            }
        }

        /// <summary>
        /// The indexes are stored as passed, with no range check against the grid.
        /// </summary>
        public GridButtonEventArgs(GridButton clickedButton, int rowIndex, int columnIndex)
        {
            this.clickedButton = clickedButton;
            this.rowIndex = rowIndex;
            this.columnIndex = columnIndex;
        }
    }
}
