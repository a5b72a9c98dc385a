/*
 * Describes a column moving from OldIndex to NewIndex. Only Cancel is writable, letting a handler
 * veto the move if the raiser checks it.
 */
using System;

namespace GarreTix.Controls.FastGrid
{
    public class ColumnMovedEventArgs : EventArgs
    {
        public GridColumn Column { get; private set; }

        public int OldIndex { get; private set; }
        public int NewIndex { get; private set; }

        public bool Cancel { get; set; }

        public ColumnMovedEventArgs(GridColumn column, int oldIndex, int newIndex)
        {
            this.Column = column;
            this.NewIndex = newIndex;
            this.OldIndex = oldIndex;
        }
    }
}
