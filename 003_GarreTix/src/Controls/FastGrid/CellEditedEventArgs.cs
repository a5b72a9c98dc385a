/*
 * Carries the result of a grid cell edit to event handlers: the new value and the cell's row and
 * column, all writable after construction.
 */
using System;

namespace GarreTix.Controls.FastGrid
{
    public class CellEditedEventArgs : EventArgs
    {
        private object newValue;
        private int rowIndex;
        private int columnIndex;

        public object NewValue { get { return newValue; } set { newValue = value; } }
        public int RowIndex { get { return rowIndex; } set { rowIndex = value; } }
        public int ColumnIndex { get { return columnIndex; } set { columnIndex = value; } }

        public CellEditedEventArgs(object newValue, int rowIndex, int columnIndex)
        {
            this.newValue = newValue;
            this.rowIndex = rowIndex;
            this.columnIndex = columnIndex;
        }

        /// <summary>
        /// Chains to the three-argument constructor for the shared fields. When that constructor is
        /// used alone, OldValue stays null.
        /// </summary>
        public CellEditedEventArgs(object newValue, object oldValue, int rowIndex, int columnIndex)
            : this(newValue, rowIndex, columnIndex)
        {
            OldValue = oldValue;
        }

        /// <summary>The value the cell held before the edit, when the raiser knows it.</summary>
        public object OldValue { get; set; }
    }
}
