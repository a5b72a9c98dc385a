/*
 * Reports a row move: the moved rows, their old and new indexes, and the target index. Cancel is
 * the only writable member.
 */
using System;
using System.Collections.Generic;

namespace GarreTix.Controls.FastGrid
{
    public class RowsMovedEventArgs : EventArgs
    {
        public List<GridRow> Rows { get; private set; }
        public List<int> OldIndexes { get; private set; }
        public List<int> NewIndexes { get; private set; }
        public int TargetIndex { get; private set; }
        
        public bool Cancel { get; set; }

        /// <summary>
        /// The lists are stored as given, so later changes to them show through. Note that
        /// targetIndex comes before newIndexes in the argument order.
        /// </summary>
        public RowsMovedEventArgs(List<GridRow> rows, List<int> oldIndexes, int targetIndex, List<int> newIndexes)
        {
            this.Rows = rows;
            this.TargetIndex = targetIndex;
            this.NewIndexes = newIndexes;
            this.OldIndexes = oldIndexes;
        }
    }
}
