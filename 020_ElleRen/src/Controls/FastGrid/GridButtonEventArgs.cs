/*
 * Tells handlers which grid button was clicked and the row and column of its cell. All three
 * values are fixed at construction and read-only.
 */
using System;

namespace ElleRen.Controls.FastGrid
{
    public class GridButtonEventArgs : EventArgs
    {
        private GridButton clickedButton;
        private int rowIndex;
        private int columnIndex;

        public GridButton ClickedButton { get { return clickedButton; } }
        public int RowIndex { get { return rowIndex; } }
        public int ColumnIndex { get { return columnIndex; } }

        public GridButtonEventArgs(GridButton clickedButton, int rowIndex, int columnIndex)
        {
            this.clickedButton = clickedButton;
            this.rowIndex = rowIndex;
            this.columnIndex = columnIndex;
        }
    }
}
