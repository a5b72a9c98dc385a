/*
 * Identifies a matrix cell by its column and row header and serves as the key of Matrix.Cells;
 * equality compares both headers with the != operator, and the hash mixes both headers' hashes.
 */
using System;

namespace ElleRen.Core.Diagrams.Matrices
{
    [Serializable]
    public class CellPosition
    {
        private MatrixRowHeader row;
        private MatrixColumnHeader column;

        public MatrixRowHeader Row
        {
            get { return row; }
        }

        public MatrixColumnHeader Column
        {
            get { return column; }
        }

        public CellPosition(MatrixColumnHeader column, MatrixRowHeader row)
        {
            this.row = row;
            this.column = column;
        }

        public override int GetHashCode()
        {
            // The column hash is weighted by 3, so a pair does not simply hash to the sum of both
            // header hashes; a null row or column throws here.
            return row.GetHashCode() + (column.GetHashCode() * 3);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is CellPosition)) return false;

            CellPosition c = (CellPosition) obj;

            if (c.column != column) return false;
            if (c.row != row) return false;

            return true;
        }
    }
}
