/*
 * Hands one grid column to event handlers. It is fixed at construction and read-only after.
 */
using System;

namespace GarreTix.Controls.FastGrid
{
    public class ColumnEventArgs : EventArgs
    {
        private GridColumn column;

        public GridColumn Column { get { return column; } }

        public ColumnEventArgs(GridColumn column)
        {
            this.column = column;
        }
    }
}
