/*
 * Passes a grid cell and its row and column to handlers. Those three stay fixed, while a handler
 * may set Cancel or pick an Editor.
 */
using System;

namespace GarreTix.Controls.FastGrid
{
    public class CellEventArgs : EventArgs
    {
        private int rowIndex;
        private int columnIndex;
        private bool cancel;
        private GridCell cell;
        private ValueEditorType editor;

        public int RowIndex { get { return rowIndex; } private set { rowIndex = value; } }
        public int ColumnIndex { get { return columnIndex; } private set { columnIndex = value; } }

        /// <summary>
        /// Starts false. It takes effect only if the code raising the event reads it back after the
        /// handlers run.
        /// </summary>
        public bool Cancel { get { return cancel; } set { cancel = value; } }
        public GridCell Cell { get { return cell; } private set { cell = value; } }
        /// <summary>
        /// Not set by the constructor, so it holds the enum's default until a handler assigns it.
        /// </summary>
        public ValueEditorType Editor { get { return editor; } set { editor = value; } }

        public CellEventArgs(GridCell cell, int rowIndex, int columnIndex)
        {
            this.cell = cell;
            this.rowIndex = rowIndex;
            this.columnIndex = columnIndex;
        }
    }
}
