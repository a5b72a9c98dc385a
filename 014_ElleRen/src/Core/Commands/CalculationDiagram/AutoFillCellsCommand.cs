/*
 * Extends a source block of table cells across a target range, like a spreadsheet fill handle.
 * Execute first sums up each source column (for a fill that is at least as tall as it is wide) or
 * each source row as a SeriesInfo. It then walks every target cell and writes one of three things:
 * an arithmetic continuation, a formula with shifted relative references, or the source values
 * repeated in a cycle. The prior Data of each overwritten cell is kept in savedValues, and Undo
 * writes those values back.
 */
using GarreTix.Common.Tables;
using ElleRen.Core.DiagramItems.CalculationDiagram;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ElleRen.Core.Commands.CalculationDiagram
{
    public class AutoFillCellsCommand : BaseCommands.ChangeTrackedCommand, ITableCommand
    {
        #region Private Fields

        private readonly CdTable table;

        private readonly CellRange sourceRange;

        private readonly CellRange targetRange;

        #endregion Private Fields

        #region Public Properties

        public CdTable Table => table;

        public CellRange SourceRange => sourceRange;

        public CellRange TargetRange => targetRange;

        #endregion Public Properties

        #region Public Constructors

        public AutoFillCellsCommand(CdTable table, CellRange sourceRange, CellRange targetRange) : base(table)
        {
            this.table = table;
            this.sourceRange = sourceRange;
            this.targetRange = targetRange;
        }

        #endregion Public Constructors

        #region Private Methods

        // A simple regex to match Excel-style cell references (e.g., A1, $B$2, C$3, $D4)
        private static readonly Regex CellReferenceRegex = new Regex(@"(\$?)([A-Z]+)(\$?)(\d+)", RegexOptions.Compiled);

        /// <summary>
        /// Holds the result of AnalyzeSeries for one source column or row. StartValue and Step are
        /// used only when IsNumericSeries is true. Otherwise SequenceData supplies the values to
        /// repeat.
        /// </summary>
        private class SeriesInfo
        {
            public bool IsNumericSeries { get; set; }
            public double StartValue { get; set; }
            public double Step { get; set; }
            public List<string> SequenceData { get; set; }

            public SeriesInfo()
            {
                IsNumericSeries = false;
                StartValue = 0;
                Step = 0;
                SequenceData = new List<string>();
            }
        }

        /// <summary>
        /// This sorts a list of source values into a numeric series or a list to repeat. An empty
        /// list, a null first value, or any value that does not parse as a double gives a
        /// non-numeric result. A single number is treated as a series with step 1. For example, "5"
        /// fills 6, 7 and so on.
        /// </summary>
        private SeriesInfo AnalyzeSeries(List<string> values)
        {
            SeriesInfo info = new SeriesInfo();
            info.SequenceData.AddRange(values);

            if (values.Count == 0 || values[0] == null) return info;

            bool isFirstNum = double.TryParse(values[0], out double firstVal);

            if (values.Count == 1)
            {
                if (isFirstNum)
                {
                    info.IsNumericSeries = true;
                    info.StartValue = firstVal;
                    info.Step = 1;
                }
                return info;
            }

            // Try to detect arithmetic series
            List<double> nums = new List<double>();
            foreach (var v in values)
            {
                if (v != null && double.TryParse(v, out double d))
                {
                    nums.Add(d);
                }
                else
                {
                    return info; // Not a pure numeric series
                }
            }

            info.IsNumericSeries = true;
            info.StartValue = nums[0];
            // The step comes from the first two numbers. Each later gap must match it within 1e-7.
            // For example, "1","3","5" gives start 1 and step 2, but "1","2","4" fails at the
            // third value and is repeated instead.
            info.Step = nums[1] - nums[0];

            for (int i = 2; i < nums.Count; i++)
            {
                if (Math.Abs((nums[i] - nums[i - 1]) - info.Step) > 1e-7)
                {
                    info.IsNumericSeries = false;
                    break;
                }
            }

            return info;
        }

        protected override void SpecificExecute()
        {
            int sourceRows = sourceRange.EndRow - sourceRange.StartRow + 1;
            int sourceCols = sourceRange.EndColumn - sourceRange.StartColumn + 1;

            // The fill direction comes from the target's shape alone. Ties count as vertical. A
            // 3-row by 1-column target analyses source columns, and a 1-row by 4-column target
            // analyses source rows.
            bool isVertical = (targetRange.EndRow - targetRange.StartRow + 1) >= (targetRange.EndColumn - targetRange.StartColumn + 1);

            // In a vertical fill the dictionary is keyed by source column, and in a horizontal
            // fill by source row. The lookups below use the matching key.
            Dictionary<int, SeriesInfo> patterns = new Dictionary<int, SeriesInfo>();

            if (isVertical)
            {
                for (int col = sourceRange.StartColumn; col <= sourceRange.EndColumn; col++)
                {
                    List<string> colVals = new List<string>();
                    for (int row = sourceRange.StartRow; row <= sourceRange.EndRow; row++)
                    {
                        CdTableCell cell = table.GetCell(new CdTableKey(col, row));
                        colVals.Add(cell?.Data);
                    }
                    patterns[col] = AnalyzeSeries(colVals);
                }
            }
            else
            {
                for (int row = sourceRange.StartRow; row <= sourceRange.EndRow; row++)
                {
                    List<string> rowVals = new List<string>();
                    for (int col = sourceRange.StartColumn; col <= sourceRange.EndColumn; col++)
                    {
                        CdTableCell cell = table.GetCell(new CdTableKey(col, row));
                        rowVals.Add(cell?.Data);
                    }
                    patterns[row] = AnalyzeSeries(rowVals);
                }
            }

            for (int row = targetRange.StartRow; row <= targetRange.EndRow; row++)
            {
                for (int col = targetRange.StartColumn; col <= targetRange.EndColumn; col++)
                {
                    CdTableKey targetKey = new CdTableKey(col, row);
                    string newValue;

                    // This maps the target cell back onto the source block cyclically. With source
                    // rows 1 to 3 and a target starting at row 10, target row 14 maps to source
                    // row 1 + (4 % 3) = 2.
                    int matchingSourceRow = sourceRange.StartRow + ((row - targetRange.StartRow) % sourceRows);
                    int matchingSourceCol = sourceRange.StartColumn + ((col - targetRange.StartColumn) % sourceCols);

                    SeriesInfo currentPattern;
                    int offsetIndex;
                    int cyclicIndex;

                    if (isVertical)
                    {
                        currentPattern = patterns[matchingSourceCol];
                        // The offset is measured from the start of the source, not the target, so
                        // a numeric series continues instead of restarting. For example, source
                        // rows 1 and 2 holding "2","4" with target rows 3 to 5 give offsets 2, 3
                        // and 4, which produce 6, 8 and 10.
                        offsetIndex = row - sourceRange.StartRow;
                        cyclicIndex = (row - sourceRange.StartRow) % sourceRows;
                    }
                    else
                    {
                        currentPattern = patterns[matchingSourceRow];
                        offsetIndex = col - sourceRange.StartColumn;
                        cyclicIndex = (col - sourceRange.StartColumn) % sourceCols;
                    }

                    if (currentPattern.IsNumericSeries)
                    {
                        newValue = (currentPattern.StartValue + (currentPattern.Step * offsetIndex)).ToString();
                    }
                    else
                    {
                        // Check if this is a formula sequence to adjust relative references
                        string srcData = table.GetCell(new CdTableKey(matchingSourceCol, matchingSourceRow))?.Data;
                        if (srcData != null && srcData.StartsWith("="))
                        {
                            int rowOffset = row - matchingSourceRow;
                            int colOffset = col - matchingSourceCol;
                            newValue = AdjustFormula(srcData, rowOffset, colOffset);
                        }
                        else
                        {
                            newValue = currentPattern.SequenceData.ElementAtOrDefault(cyclicIndex);
                        }
                    }

                    CdTableCell targetCell = table.GetCell(targetKey);
                    if (targetCell == null)
                    {
                        targetCell = table.CreateCell(targetKey);
                    }

                    // Only the first value seen for a key is kept. The dictionary is not cleared
                    // on Redo, so Undo returns to the value from before the first Execute.
                    if (!savedValues.ContainsKey(targetKey))
                    {
                        savedValues[targetKey] = targetCell.Data;
                    }

                    targetCell.Data = newValue;
                }
            }
        }

        /// <summary>
        /// This shifts each relative cell reference in a formula by the given offsets. Parts marked
        /// with "$" stay fixed, and rows below 1 are clamped to 1. For example, "=A1+$B$1" with
        /// rowOffset 3 and colOffset 1 becomes "=B4+$B$1". The regex matches only uppercase column
        /// letters.
        /// </summary>
        private static string AdjustFormula(string formula, int rowOffset, int colOffset)
        {
            return CellReferenceRegex.Replace(formula, match =>
            {
                string colDollar = match.Groups[1].Value;
                string colLetters = match.Groups[2].Value;
                string rowDollar = match.Groups[3].Value;
                int.TryParse(match.Groups[4].Value, out int rowNum);

                // Adjust column if not column-absolute
                if (string.IsNullOrEmpty(colDollar) && colOffset != 0)
                {
                    colLetters = IndexToColumnName(ColumnNameToIndex(colLetters) + colOffset);
                }
                // Adjust row if not row-absolute
                if (string.IsNullOrEmpty(rowDollar) && rowOffset != 0)
                {
                    rowNum += rowOffset;
                    if (rowNum < 1) rowNum = 1; // Minimum valid row in Excel
                }

                return $"{colDollar}{colLetters}{rowDollar}{rowNum}";
            });
        }

        /// <summary>
        /// This converts column letters to a zero-based index in base 26 with digits A=1 to Z=26.
        /// "A" gives 0, "Z" gives 25, and "AA" gives (1*26+1)-1 = 26.
        /// </summary>
        private static int ColumnNameToIndex(string columnName)
        {
            int index = 0;
            string upper = columnName.ToUpper();
            for (int i = 0; i < upper.Length; i++)
            {
                char c = upper[i];
                index *= 26;
                index += (c - 'A' + 1);
            }
            return index - 1;
        }

        /// <summary>
        /// This is the inverse of ColumnNameToIndex. Any negative index gives "A". For index 26,
        /// dividend 27 yields modulo 0, 'A', then dividend 1 yields 'A' again, giving "AA".
        /// </summary>
        private static string IndexToColumnName(int index)
        {
            if (index < 0) return "A";
            int dividend = index + 1;
            StringBuilder columnName = new StringBuilder();

            while (dividend > 0)
            {
                int modulo = (dividend - 1) % 26;
                columnName.Insert(0, (char)('A' + modulo));
                dividend = (dividend - modulo) / 26;
            }
            return columnName.ToString();
        }

        private readonly Dictionary<CdTableKey, string> savedValues = [];

        /// <summary>
        /// Only cells that exist at undo time are written. A key whose cell has since been removed
        /// is skipped.
        /// </summary>
        protected override void SpecificUndo()
        {
            foreach (var kvp in savedValues)
            {
                CdTableKey key = kvp.Key;
                string oldValue = kvp.Value;
                CdTableCell cell = table.GetCell(key);
                if (cell != null)
                {
                    cell.Data = oldValue;
                }
            }
        }

        protected override void SpecificRedo()
        {
            SpecificExecute();
        }

        #endregion Private Methods
    }
}
