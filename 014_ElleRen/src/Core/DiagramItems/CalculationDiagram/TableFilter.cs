/*
 * Turns a model element into the value a formula reads from it, applying a text filter only when
 * the element is a CdTable. Value and function nodes give their stored value, and an unfiltered
 * table gives the table itself. For a filtered table, the cells are flattened into row-major
 * records plus a (row, column) lookup that returns null for absent cells. The filter is tried
 * against a fixed order of regex patterns, and the first match decides whether the result is a
 * scalar, a flat array or a two-dimensional grid. Unmatched filters and other element types give
 * the element's name.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ElleRen.Core.Projecting;

public class TableFilter
{
    /// <summary>
    /// Holds one cell's row and column indices and its computed value, so the filters below work on
    /// plain records instead of the table's cell objects.
    /// </summary>
    private struct CellData
    {
        public int Row { get; }

        public int Col { get; }

        public object? Value { get; }

        public CellData(int r, int c, object? val)
        {
            Row = r;
            Col = c;
            Value = val;
        }
    }

    // Helper to convert A1-style column letters (e.g., "A", "B", "AA") to a 0-indexed number
    private static int A1ColToZeroIndexed(string colStr)
    {
        // Reads the letters as bijective base 26 with A=1 through Z=26: "AA" accumulates 1*26+1 =
        // 27, and subtracting 1 gives 26. Non-letter characters are not rejected here, and the
        // callers pass only letters that a regex has already matched.
        int sum = 0;
        // Convert to uppercase for consistent processing
        string upperColStr = colStr.ToUpper();
        for (int i = 0; i < upperColStr.Length; i++)
        {
            char c = upperColStr[i];
            sum = (sum * 26) + (c - 'A' + 1);
        }

        return sum - 1; // Convert 1-indexed to 0-indexed
    }

    // Added helper to parse A1 coords like "A1" into 0-indexed (col, row) ValueTuple
    private static (int col, int row) ParseA1Coords(string a1)
    {
        // Accepts letters followed by a row number with no leading zero, so row 0 cannot match and
        // the row is never negative after subtracting 1. For example, "B3" becomes (col 1, row 2).
        Match m = Regex.Match(a1, @"^([A-Z]+)([1-9][0-9]*)$", RegexOptions.IgnoreCase);
        if (!m.Success)
        {
            throw new ArgumentException("Invalid A1 coordinate: " + a1);
        }

        string colLetters = m.Groups[1].Value;
        int rowNum = int.Parse(m.Groups[2].Value) - 1;
        int colNum = A1ColToZeroIndexed(colLetters);
        return (colNum, rowNum);
    }

    /// <summary>
    /// Extracts a value from a source based on a filter.
    /// </summary>
    /// <param name="input">The source object.</param>
    /// <param name="filter">The filter string.</param>
    /// <returns>The extracted value. Can be a single cell, a row, a column, or a 2D array.</returns>
    public static object? GetInputValue(ModelElement input, string filter)
    {
        if (input is CdValue cdValue)
        {
            // Filtering a single value node is not supported, return its value.
            return cdValue.Value;
        }

        if (input is CdFunction cdFunc)
        {
            // Filtering a function node is not supported, return its cached value.
            return cdFunc.EvaluatedValue;
        }

        if (input is CdTable cdTable)
        {
            // If no filter, return the table itself for the engine to handle.
            if (string.IsNullOrWhiteSpace(filter))
            {
                return cdTable;
            }

            // De-compose table into data for easier filtering
            var cellData = cdTable.Cells.Values
                .Select(c => new CellData(c.Key.RowIndex, c.Key.ColumnIndex, c.ComputedValue))
                .OrderBy(c => c.Row)
                .ThenBy(c => c.Col)
                .ToList();

            // Build a lookup map for non-filled tables
            var cellMap = cellData.ToDictionary(c => (c.Row, c.Col), c => c.Value);
            // Internal function to get value from cellMap, now handling null entries
            Func<int, int, object?> getCellValue = (r, c) =>
            {
                // Missing cells read as null, so ranges over sparse tables return null gaps
                // instead of failing. ToDictionary throws if two cells share the same row and
                // column.
                return cellMap.TryGetValue((r, c), out var val) ? val : null;
            };

            // &"table"(FIRST), &"table"(LAST(n)), &"table"(FIRSTROW), ...
            Match firstLastMatch = Regex.Match(filter, @"^(FIRST|LAST|FIRSTROW|FIRSTCOL(?:UMN)?|LASTROW|LASTCOL(?:UMN)?)(?:\((\d+)\))?$", RegexOptions.IgnoreCase);
            // Keyword filters take an optional count, such as LAST(3) or FIRSTROW(2). Matching
            // ignores case, and the COLUMN spellings are folded to COL just below.
            if (firstLastMatch.Success)
            {
                string type = firstLastMatch.Groups[1].Value.ToUpper();
                if(type == "FIRSTCOLUMN") type = "FIRSTCOL";
                if(type == "LASTCOLUMN") type = "LASTCOL";

                // A missing count means 1, and a zero count is raised to 1, so FIRST(0) behaves
                // like FIRST; the pattern allows no minus sign.
                int count = 1;
                if(firstLastMatch.Groups[2].Success)
                {
                    count = int.Parse(firstLastMatch.Groups[2].Value);
                    if(count <= 0) count = 1;
                }

                // On an empty table, FIRST and LAST return an empty array here. The row and column
                // keywords continue and reach their own empty-result returns.
                if (!cellData.Any())
                {
                    if (type == "FIRST" || type == "LAST")
                    {
                        return Array.Empty<object>();
                    }

                    // For ROW/COL on an empty table, let it fall through.
                }

                if (type == "FIRST")
                {
                    // FIRST and LAST count existing cells in row-major order, not table positions.
                    // With cells at (0,0), (0,2) and (1,0), FIRST(2) gives the values at (0,0) and
                    // (0,2).
                    return cellData.Take(count).Select(c => c.Value).ToArray();
                }

                if (type == "LAST")
                {
                    // Math.Max keeps the skip count from going negative when count exceeds the
                    // number of cells, so LAST(10) on three cells returns all three.
                    return cellData.Skip(Math.Max(0, cellData.Count - count)).Select(c => c.Value).ToArray();
                }

                if (type == "FIRSTROW" || type == "LASTROW")
                {
                    // Only rows that contain at least one cell are candidates, so empty rows in
                    // between are never selected.
                    var distinctRows = cellData.Select(c => c.Row).Distinct().ToList();
                    if (type == "FIRSTROW")
                    {
                        distinctRows.Sort();
                    }
                    else
                    {
                        // Descending order so that the last rows are taken
                        distinctRows.Sort((a, b) => b.CompareTo(a));
                    }

                    // After the first or last count rows are taken, the indices are put back in
                    // ascending order, so LASTROW(2) on rows 0, 3 and 5 yields row 3 and then row
                    // 5.
                    var targetRowsIndices = distinctRows.Take(count).OrderBy(r => r).ToList();
                    if (!targetRowsIndices.Any())
                    {
                        // Reached only for an empty table. A count of 1 gives an empty
                        // one-dimensional array, and larger counts give a 0×0 grid.
                        return count == 1 ? System.Array.Empty<object>() : new object[0, 0];
                    }

                    int maxColForTable = 0;
                    if (cellData.Any())
                    {
                        // The width is one past the largest column used in the chosen rows and
                        // always starts at column 0, so leading empty columns appear as nulls.
                        // With cells only in columns 2 and 4, the width is 5.
                        maxColForTable = cellData.Where(c => targetRowsIndices.Contains(c.Row)).Select(c => c.Col).DefaultIfEmpty(-1).Max() + 1;
                    }

                    if (count == 1)
                    {
                        // A single row comes back as a flat array, while a count of 2 or more
                        // gives a grid, so callers see a different shape depending on the count.
                        var rowValues = new object[maxColForTable];
                        if (targetRowsIndices.Any())
                        {
                            int targetRow = targetRowsIndices.First();
                            for (int c = 0; c < maxColForTable; c++)
                            {
                                rowValues[c] = getCellValue(targetRow, c);
                            }
                        }

                        return rowValues;
                    }
                    else
                    {
                        // The grid is indexed [selected row, column], with rows in ascending order
                        // and absent cells left null.
                        object[,] multiRows = new object[targetRowsIndices.Count, maxColForTable];
                        for (int i = 0; i < targetRowsIndices.Count; i++)
                        {
                            int r = targetRowsIndices[i];
                            for (int c = 0; c < maxColForTable; c++)
                            {
                                multiRows[i, c] = getCellValue(r, c);
                            }
                        }

                        return multiRows;
                    }
                }

                if (type == "FIRSTCOLUMN" || type == "LASTCOLUMN" || type == "FIRSTCOL" || type == "LASTCOL")
                {
                    // Mirrors the row logic: only columns that hold a cell are candidates, chosen
                    // from the start or the end and then re-sorted ascending.
                    var distinctCols = cellData.Select(c => c.Col).Distinct().ToList();
                    if (type == "FIRSTCOL" || type == "FIRSTCOLUMN")
                    {
                        distinctCols.Sort();
                    }
                    else
                    {
                        // Descending order so that the last columns are taken
                        distinctCols.Sort((a, b) => b.CompareTo(a));
                    }

                    var targetColIndices = distinctCols.Take(count).OrderBy(c_idx => c_idx).ToList();
                    if (!targetColIndices.Any())
                    {
                        return count == 1 ? System.Array.Empty<object>() : new object[0, 0];
                    }

                    int maxRowForTable = 0;
                    if (cellData.Any())
                    {
                        // The height is one past the largest row used in the selected columns, so
                        // rows from 0 upward are included even when they are empty.
                        maxRowForTable = cellData.Where(c => targetColIndices.Contains(c.Col)).Select(c => c.Row).DefaultIfEmpty(-1).Max() + 1;
                    }

                    if (count == 1)
                    {
                        var colValues = new object[maxRowForTable];
                        if (targetColIndices.Any())
                        {
                            int targetCol = targetColIndices.First();
                            for (int r = 0; r < maxRowForTable; r++)
                            {
                                colValues[r] = getCellValue(r, targetCol);
                            }
                        }

                        return colValues;
                    }
                    else
                    {
                        // The grid is indexed [row, selected column], so each chosen column stays
                        // a column in the result.
                        object[,] multiCols = new object[maxRowForTable, targetColIndices.Count];
                        for (int j = 0; j < targetColIndices.Count; j++)
                        {
                            int c = targetColIndices[j];
                            for (int r = 0; r < maxRowForTable; r++)
                            {
                                multiCols[r, j] = getCellValue(r, c);
                            }
                        }

                        return multiCols;
                    }
                }
            }

            // &"table"(A1:C3)
            var rangeGridMatch = Regex.Match(filter, @"^([A-Z]+[1-9][0-9]*):([A-Z]+[1-9][0-9]*)$", RegexOptions.IgnoreCase);
            // Corners may come in either order, so C3:A1 and A1:C3 both give a 3×3 grid indexed
            // [row offset, column offset] from the top-left corner. Cells outside the table read
            // as null, so the grid size follows the filter rather than the data.
            if (rangeGridMatch.Success)
            {
                var (startCol, startRow) = ParseA1Coords(rangeGridMatch.Groups[1].Value);
                var (endCol, endRow) = ParseA1Coords(rangeGridMatch.Groups[2].Value);

                // Determine actual bounding box regardless of order
                int minR = Math.Min(startRow, endRow);
                int maxR = Math.Max(startRow, endRow);
                int minC = Math.Min(startCol, endCol);
                int maxC = Math.Max(startCol, endCol);

                var rangeGrid = new object[maxR - minR + 1, maxC - minC + 1];
                for (int r = 0; r <= (maxR - minR); r++)
                {
                    for (int c = 0; c <= (maxC - minC); c++)
                    {
                        rangeGrid[r, c] = getCellValue(minR + r, minC + c);
                    }
                }

                return rangeGrid;
            }

            // &"table"(A1)
            if (Regex.Match(filter, @"^([A-Z]+[1-9][0-9]*)$", RegexOptions.IgnoreCase).Success)
            {
                // A single A1 cell yields a scalar: "B2" reads row 1, column 1, or null if that
                // cell is absent.
                var (colNum, rowNum) = ParseA1Coords(filter);
                return getCellValue(rowNum, colNum);
            }

            // Numeric pairs are 1-based and give the column first, then the row. For example,
            // "2,3;1,1" reads column 2 of row 3 and then column 1 of row 1, and returns a flat
            // array in the order given.
            var multiPointMatch = Regex.Match(filter, @"^(\d+,\d+(?:;\d+,\d+)*)$");
            if (multiPointMatch.Success)
            {
                string[] points = filter.Split(';');
                var resultVals = new List<object?>();
                foreach (var pt in points)
                {
                    string[] cds = pt.Split(',');
                    int c = int.Parse(cds[0]) - 1;
                    int r = int.Parse(cds[1]) - 1;
                    // Zero is the only value that fails this check, because the pattern allows no
                    // minus sign, so "0,1" throws ArgumentException.
                    if (c < 0 || r < 0)
                    {
                        throw new ArgumentException("Coordinates must be positive.");
                    }

                    resultVals.Add(getCellValue(r, c));
                }

                return resultVals.ToArray();
            }

            // &"table"(fx,fy:tx,ty)
            var rangeMatch = Regex.Match(filter, @"^(\d+),(\d+):(\d+),(\d+)$");
            // Two 1-based column,row corners may come in any order. For example, "3,1:1,2" covers
            // columns 1–3 and rows 1–2 and yields a 2×3 grid indexed [row, column].
            if (rangeMatch.Success)
            {
                int fx = int.Parse(rangeMatch.Groups[1].Value) - 1;
                int fy = int.Parse(rangeMatch.Groups[2].Value) - 1;
                int tx = int.Parse(rangeMatch.Groups[3].Value) - 1;
                int ty = int.Parse(rangeMatch.Groups[4].Value) - 1;
                if (fx < 0 || fy < 0 || tx < 0 || ty < 0)
                {
                    throw new ArgumentException("Coordinates must be positive.");
                }

                int minY = Math.Min(fy, ty);
                int maxY = Math.Max(fy, ty);
                int minX = Math.Min(fx, tx);
                int maxX = Math.Max(fx, tx);

                object?[,] rangeGrid = new object[maxY - minY + 1, maxX - minX + 1];
                for (int y = 0; y <= (maxY - minY); y++)
                {
                    for (int x = 0; x <= (maxX - minX); x++)
                    {
                        rangeGrid[y, x] = getCellValue(minY + y, minX + x);
                    }
                }

                return rangeGrid;
            }

            // &"table"(x,y)
            var pointMatch = Regex.Match(filter, @"^(\d+),(\d+)$");
            if (pointMatch.Success)
            {
                int x = int.Parse(pointMatch.Groups[1].Value) - 1;
                int y = int.Parse(pointMatch.Groups[2].Value) - 1; // y is the row
                if (x < 0 || y < 0)
                {
                    throw new ArgumentException("Coordinates must be positive.");
                }

                return getCellValue(y, x);
            }

            // &"table"(A:C)
            var colRangeMatch = Regex.Match(filter, @"^([A-Z]+):([A-Z]+)$", RegexOptions.IgnoreCase);
            // Column letters may come in either order. Unlike the A1 grid, the result includes
            // only rows that hold a cell within the column span, so empty rows are skipped and the
            // first result row is the first populated one.
            if (colRangeMatch.Success)
            {
                int startCol = A1ColToZeroIndexed(colRangeMatch.Groups[1].Value);
                int endCol = A1ColToZeroIndexed(colRangeMatch.Groups[2].Value);
                int minQueryCol = Math.Min(startCol, endCol);
                int maxQueryCol = Math.Max(startCol, endCol);

                // Get all distinct row indices present in the table among queryColumns
                var allRowsInQueryColumns = cellData
                    .Where(c => c.Col >= minQueryCol && c.Col <= maxQueryCol)
                    .Select(c => c.Row)
                    .Distinct()
                    .OrderBy(r => r)
                    .ToList();

                if (!allRowsInQueryColumns.Any())
                {
                    // When no cells fall in the span, a single column gives an empty array, and a
                    // wider span gives a grid with zero rows and the full column width.
                    return startCol == endCol ? System.Array.Empty<object>() : new object[0, maxQueryCol - minQueryCol + 1];
                }

                if (startCol == endCol)
                {
                    // Single Column
                    var colValues = new object[allRowsInQueryColumns.Count];
                    for (int i = 0; i < allRowsInQueryColumns.Count; i++)
                    {
                        // Each row index here comes from a cell in this same column, so every
                        // lookup hits an existing cell.
                        colValues[i] = getCellValue(allRowsInQueryColumns[i], startCol);
                    }

                    return colValues;
                }
                else
                {
                    // Multiple Columns
                    object[,] multiColValues = new object[allRowsInQueryColumns.Count, maxQueryCol - minQueryCol + 1];
                    for (int i = 0; i < allRowsInQueryColumns.Count; i++)
                    {
                        var r = allRowsInQueryColumns[i];
                        for (int j = 0; j <= (maxQueryCol - minQueryCol); j++)
                        {
                            // Every column in the span is kept, even one with no cells, so A:C
                            // always yields three columns, and missing cells read as null.
                            var c = minQueryCol + j;
                            multiColValues[i, j] = getCellValue(r, c);
                        }
                    }

                    return multiColValues;
                }
            }

            // Row numbers are 1-based and may come in either order, such as 2:4 or 4:2.
            if (Regex.Match(filter, @"^([1-9][0-9]*):([1-9][0-9]*)$").Success)
            {
                var parts = filter.Split(':');
                int r1 = int.Parse(parts[0]) - 1;
                int r2 = int.Parse(parts[1]) - 1;
                if (r1 < 0 || r2 < 0)
                {
                    throw new ArgumentException("Row numbers must be positive.");
                }

                int minQueryRow = Math.Min(r1, r2);
                int maxQueryRow = Math.Max(r1, r2);

                var cellsInQueryRows = cellData.Where(c => c.Row >= minQueryRow && c.Row <= maxQueryRow).ToList();
                // Unlike the column filter, this keeps every row in the span but only the columns
                // that hold at least one cell in it, in ascending order, so the result width
                // follows the data.
                var allColsInQueryRows = cellsInQueryRows.Select(c => c.Col).Distinct().OrderBy(c => c).ToList();
                if (!allColsInQueryRows.Any() && !(cellsInQueryRows.Any()))
                {
                    // When no cells fall in the span, one row gives an empty array, and several
                    // rows give a grid with the span's row count and no columns.
                    return r1 == r2 ? System.Array.Empty<object>() : new object[maxQueryRow - minQueryRow + 1, 0];
                }

                int numMultiCols = Math.Max(1, allColsInQueryRows.Count);
                if (!cellsInQueryRows.Any() && allColsInQueryRows.Count == 0)
                {
                    numMultiCols = 0;
                }

                if (r1 == r2)
                {
                    // Single Row
                    object[] rowValues = new object[numMultiCols];
                    if (cellsInQueryRows.Any())
                    {
                        for (int i = 0; i < allColsInQueryRows.Count; i++)
                        {
                            // Result positions follow the compacted column list, so with cells in
                            // columns 1 and 4, rowValues[0] holds column 1 and rowValues[1] holds
                            // column 4.
                            rowValues[i] = getCellValue(r1, allColsInQueryRows[i]);
                        }
                    }

                    return rowValues;
                }
                else
                {
                    // Multiple Rows
                    object[,] multiRowValues = new object[maxQueryRow - minQueryRow + 1, numMultiCols];
                    if (cellsInQueryRows.Any())
                    {
                        // Rows with no cells still appear as all-null rows, because this loop
                        // covers the whole span rather than only the populated rows.
                        for (int r = 0; r <= (maxQueryRow - minQueryRow); r++)
                        {
                            int actualRow = minQueryRow + r;
                            for (int c = 0; c < allColsInQueryRows.Count; c++)
                            {
                                var actualCol = allColsInQueryRows[c];
                                multiRowValues[r, c] = getCellValue(actualRow, actualCol);
                            }
                        }
                    }

                    return multiRowValues;
                }
            }

            // &"table"(n)
            if (Regex.Match(filter, @"^(\d+)$").Success)
            {
                // A plain index counts existing cells in row-major order, starting at 1. On cells
                // (0,0), (0,2) and (1,0), a filter of "3" returns the value at (1,0).
                if (!cellData.Any())
                {
                    return null;
                }

                // An index past the cell count, or 0 (which becomes -1), yields null rather than
                // an error.
                int index = int.Parse(filter) - 1;
                // Boundary check for data vector access
                if (index < 0 || index >= cellData.Count)
                {
                    return null;
                }

                return cellData[index].Value;
            }

            // If no filter matched, return the table's name.
            return input.Name;
        }

        // For other link types (edges, etc.), just return their name as a fallback.
        return input.Name;
    }
}
