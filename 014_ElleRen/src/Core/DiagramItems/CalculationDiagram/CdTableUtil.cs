/*
 * Converts zero-based column and row indices into spreadsheet-style cell names such as "A1" or
 * "AB5", rejecting negative indices.
 */
using System;
using System.Text;
using GarreTix.Common.Utils;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.CalculationDiagram
{
    public static class CdTableUtil
    {
        public static string CellIndexToName(int colIdx_0based, int rowIdx_0based)
        {
            if (colIdx_0based < 0)
                throw new ArgumentOutOfRangeException(nameof(colIdx_0based), "Column index must be non-negative.");
            if (rowIdx_0based < 0)
                throw new ArgumentOutOfRangeException(nameof(rowIdx_0based), "Row index must be non-negative.");

            string colName = GetColumnNameFromIndex(colIdx_0based);
            // Rows are one-based in names, so index 0 becomes "1"; CellIndexToName(27, 4) gives
            // "AB5".
            string rowName = (rowIdx_0based + 1).ToString();

            return colName + rowName;
        }
        public static string GetColumnNameFromIndex(int columnIndex_0based)
        {
            if (columnIndex_0based < 0)
                throw new ArgumentOutOfRangeException(nameof(columnIndex_0based), "Column index must be non-negative.");

            StringBuilder columnName = new StringBuilder();
            // Uses bijective base 26, computed one-based so that 'Z' is 26 and there is no zero
            // digit. Index 27 gives dividend 28, producing 'B' and then dividend 1, which produces
            // 'A', so the result is "AB"; index 25 yields just "Z".
            int dividend = columnIndex_0based + 1;
            while (dividend > 0)
            {
                int modulo = (dividend - 1) % 26;
                columnName.Insert(0, (char)('A' + modulo));
                dividend = (dividend - modulo) / 26;
            }
            return columnName.ToString();
        }
    }
}
