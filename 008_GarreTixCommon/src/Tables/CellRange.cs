using System;
using System.Text;
using System.Text.RegularExpressions;

namespace GarreTix.Common.Tables
{
    /// <summary>
    /// A rectangle of table cells by first and last row and column. Written in letter-number
    /// style, column 1 is "A" and row 1 is "1" (index 0 holds the table's headers), so rows 1-3 of
    /// columns 1-2 are "A1:B3".
    /// </summary>
    public class CellRange
    {
        private static readonly Regex cellPattern = new(@"^\s*([A-Za-z]+)(\d+)\s*$");

        public CellRange(int startRow, int endRow, int startColumn, int endColumn)
        {
            StartRow = Math.Min(startRow, endRow);
            EndRow = Math.Max(startRow, endRow);
            StartColumn = Math.Min(startColumn, endColumn);
            EndColumn = Math.Max(startColumn, endColumn);
        }

        public CellRange(CellRange range)
            : this(range.StartRow, range.EndRow, range.StartColumn, range.EndColumn)
        {
        }

        public int StartRow { get; set; }
        public int EndRow { get; set; }
        public int StartColumn { get; set; }
        public int EndColumn { get; set; }

        public bool Contains(int row, int column) => row >= StartRow && row <= EndRow && column >= StartColumn && column <= EndColumn;

        /// <summary>Reads "B3" or "A1:C4"; gives null for text that is no cell address.</summary>
        public static CellRange FromString(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            var parts = text.Split(':');
            if (parts.Length > 2 || !TryParseCell(parts[0], out int row1, out int column1))
                return null;
            int row2 = row1, column2 = column1;
            if (parts.Length == 2 && !TryParseCell(parts[1], out row2, out column2))
                return null;
            return new CellRange(row1, row2, column1, column2);
        }

        public string ToLetterNumberStyleString()
        {
            string start = ColumnLetters(StartColumn) + StartRow;
            return StartRow == EndRow && StartColumn == EndColumn ? start : start + ":" + ColumnLetters(EndColumn) + EndRow;
        }

        public override string ToString() => ToLetterNumberStyleString();

        private static bool TryParseCell(string text, out int row, out int column)
        {
            row = column = 0;
            var match = cellPattern.Match(text);
            if (!match.Success || !int.TryParse(match.Groups[2].Value, out row))
                return false;
            foreach (char c in match.Groups[1].Value.ToUpperInvariant())
                column = column * 26 + (c - 'A' + 1);
            return true;
        }

        private static string ColumnLetters(int column)
        {
            var letters = new StringBuilder();
            for (int n = column; n > 0; n = (n - 1) / 26)
                letters.Insert(0, (char)('A' + (n - 1) % 26));
            return letters.ToString();
        }
    }
}
