/*
 * Holds a sparse grid model over a virtual space of 32767 columns and int.MaxValue rows. Only rows
 * and columns that were touched are kept, in two dictionaries keyed by virtual index; every index
 * between them counts as a row of DefaultRowHeight or a column of DefaultColumnWidth. UpdateLayout
 * walks those dictionaries in key order to assign pixel positions (row Y, column X). The
 * hit-testing methods binary-search those positions and apply the same gap arithmetic to indices
 * that have no object. Cell reads never create anything, while SetCell and GetOrCreateCell create
 * the row and column on demand. Structural changes raise DataChanged or LayoutChanged for the
 * view.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms.VisualStyles;

namespace GarreTix.Controls.FastGrid
{
    /// <summary>
    /// Sparse implementation of IGridData. Row and column objects exist only for indices that were
    /// written, fixed, or added explicitly.
    /// </summary>
    public class InfiniteGridData : IGridData
    {
        /// <summary>
        /// Columns created so far, keyed by virtual column index. GetOrCreateColumnInstance,
        /// AddColumn and MoveColumn set GridColumn.Index to the same value as the key. Layout
        /// treats every absent key as a default-width column.
        /// </summary>
        private Dictionary<int, GridColumn> _instantiatedColumns = new();
        /// <summary>
        /// Rows created so far, keyed by virtual row index. Missing keys are counted as rows of
        /// _defaultRowHeight by layout and by the hit-testing methods.
        /// </summary>
        private Dictionary<int, GridRow> _instantiatedRows = new();
        /// <summary>
        /// One entry per covered cell, keyed by column + row * VirtualRowCount (see MergeCells).
        /// All cells of one merge share a single CellMergeInfo, so removal searches for every key
        /// whose value Equals that info.
        /// </summary>
        private Dictionary<long, CellMergeInfo> _mergedCells = new();
        private int _fixedRows = 1;
        private int _fixedColumns = 1;
        /// <summary>
        /// Read through _defaultRowHeight directly in layout and hit-testing. The DefaultRowHeight
        /// setter keeps it at least 1, so the divisions there never divide by zero.
        /// </summary>
        private int _defaultRowHeight = 25;
        /// <summary>
        /// Only compared and stored here. A change re-runs UpdateLayout, and row and column sizes
        /// are read from their Height and Width.
        /// </summary>
        private float _zoom = 1.0f;
        /// <summary>
        /// Width given to every column index that has no GridColumn. It is also the divisor when
        /// gap pixels are converted to column counts.
        /// </summary>
        private int defaultColumnWidth = 100;

        /// <summary>
        /// Index checks reject values at or above these constants. Valid columns are therefore 0 to
        /// 32766 and valid rows 0 to int.MaxValue - 1.
        /// </summary>
        public const int VirtualColumnCount = 32767;
        public const int VirtualRowCount = 2147483647; // Max int

        /// <summary>
        /// These counts report the full virtual size whatever the number of instantiated rows and
        /// columns. They are never zero.
        /// </summary>
        public int ColumnCount => VirtualColumnCount;
        public int RowCount => VirtualRowCount;

        /// <summary>
        /// The setter stores the value unchanged and does not re-run layout. Existing column X
        /// values keep the old width until UpdateLayout is called.
        /// </summary>
        public int DefaultColumnWidth { get => defaultColumnWidth; set => defaultColumnWidth = value; }

        /// <summary>
        /// Raised at the end of every UpdateColumnLayout, and therefore once per UpdateLayout, and
        /// also by MergeCells.
        /// </summary>
        public event EventHandler? LayoutChanged;
        protected virtual void OnLayoutChanged(EventArgs e) => LayoutChanged?.Invoke(this, e);
        /// <summary>
        /// Raised by structural edits (add, remove, move, sort, clear) and by NotifyDataChange.
        /// Plain cell writes through SetCell do not raise it here.
        /// </summary>
        public event EventHandler? DataChanged;
        protected virtual void OnDataChanged(EventArgs e) => DataChanged?.Invoke(this, e);
        /// <summary>
        /// Raised once for each row that GetOrCreateRowInstance creates, after the row is stored
        /// and numbered.
        /// </summary>
        public event EventHandler? RowsAutoAdded;
        protected virtual void OnRowsAutoAdded(EventArgs e) => RowsAutoAdded?.Invoke(this, e);

        /// <summary>
        /// The fields already hold 1, so each setter sees no increase and creates no row or column.
        /// Both only run UpdateLayout over the empty dictionaries.
        /// </summary>
        public InfiniteGridData()
        {
            FixedRows = _fixedRows;
            FixedColumns = _fixedColumns;
        }

        /// <summary>
        /// Returns the stored row or creates one. customHeight and isEditable only apply when a new
        /// row is made. A new row gets an estimated Y and a row number in column 0. The estimate
        /// stays until the next UpdateLayout, because creation does not relayout.
        /// </summary>
        private GridRow GetOrCreateRowInstance(int rowIndex, bool isEditable = true, int? customHeight = null)
        {
            // Out-of-range indices throw instead of returning a dummy, unlike GetCell.
            if (rowIndex < 0 || rowIndex >= VirtualRowCount) throw new ArgumentOutOfRangeException(nameof(rowIndex), "Row index is out of virtual bounds.");
            // Set only when a row is created, so RowsAutoAdded fires after the insert and never
            // for an existing row.
            bool test = false;
            if (!_instantiatedRows.TryGetValue(rowIndex, out var row))
            {
                row = new GridRow(this)
                {
                    BasicHeight = customHeight ?? DefaultRowHeight,
                    IsEditable = isEditable
                };

                // Finds the nearest instantiated row with a smaller key. With none, FirstOrDefault
                // yields a default KeyValuePair whose Value is null, and the null-propagation
                // below falls back to defaults.
                var aboveRow = _instantiatedRows.Where(x => x.Key < rowIndex).OrderByDescending(x=>x.Key).FirstOrDefault().Value;
                // The estimate is the neighbour's Y plus its height plus the default height for
                // each index in between. With row 3 at Y=50 and height 40, row 7 gets
                // 50+40+3*25=165. With no neighbour, row 0 gets 0+25-25=0, and row n gets n*25.
                row.Y = (aboveRow?.Y ?? 0) + (aboveRow?.BasicHeight ?? DefaultRowHeight) + (rowIndex - (aboveRow?.Index ?? 0) - 1) * DefaultRowHeight;
                
                // Add cannot hit a duplicate key here, because the TryGetValue above found none.
                _instantiatedRows.Add(rowIndex, row);

                // Rows are numbered from the first non-fixed row. With one fixed row, index 1
                // shows "1" and index 5 shows "5". Fixed rows produce zero or less and get no
                // number.
                var value = rowIndex + 1 - FixedRows;
                if (value > 0)
                    row.SetCell(0, value.ToString());
                test = true;
            }
            if (test) OnRowsAutoAdded(EventArgs.Empty);
            return row;
        }

        /// <summary>
        /// Returns the stored column or creates one. Name and header default to spreadsheet letters
        /// for columnIndex - 1. That makes column 1 "A" and column 0, which holds row numbers, an
        /// empty name. A new column gets an estimated X and its header is written into row 0 when
        /// that row exists.
        /// </summary>
        private GridColumn GetOrCreateColumnInstance(int columnIndex, string? name = null, string? header = null, bool isEditable = true)
        {
            if (columnIndex < 0 || columnIndex >= VirtualColumnCount) throw new ArgumentOutOfRangeException(nameof(columnIndex), "Column index is out of virtual bounds.");
            if (!_instantiatedColumns.TryGetValue(columnIndex, out var column))
            {
                name ??= GetColumnNameFromGrid(columnIndex - 1);
                header ??= GetColumnNameFromGrid(columnIndex - 1);
                column = new GridColumn(this, name, header);
                column.Index = columnIndex;
                column.BasicWidth = DefaultColumnWidth;
                column.IsEditable = isEditable;

                // Same nearest-lower-neighbour lookup as for rows. A missing neighbour gives a
                // null Value.
                var aboveColumn = _instantiatedColumns.Where(x => x.Key < columnIndex).OrderByDescending(x=>x.Key).FirstOrDefault().Value;
                // Estimated X follows the row formula. Column 5 after column 2 at X=100 with
                // BasicWidth 50 gets 100+50+2*100=350. UpdateLayout replaces this value later.
                column.X = (aboveColumn?.X ?? 0) + (aboveColumn?.BasicWidth ?? defaultColumnWidth) + (columnIndex - (aboveColumn?.Index ?? 0) - 1) * DefaultColumnWidth;
                
                _instantiatedColumns.Add(columnIndex, column);

                // Row 0 acts as the header row. The header cell is filled only if that row already
                // exists.
                if (_instantiatedRows.TryGetValue(0, out var headerRow) && headerRow != null)
                    headerRow.SetCell(column, header);
            }
            return column;
        }

        /// <summary>
        /// Builds a new key-sorted list on each access. Changing the list does not change the grid,
        /// and repeated access re-sorts each time.
        /// </summary>
        public List<GridColumn> Columns => _instantiatedColumns.OrderBy(x=>x.Key).Select(x=>x.Value).ToList();
        public List<GridRow> Rows => _instantiatedRows.OrderBy(x=>x.Key).Select(x=>x.Value).ToList();

        /// <summary>
        /// Negative values clamp to 0. Raising the count creates the missing rows in the new fixed
        /// range as non-editable; rows that already exist are returned as they are. Lowering the
        /// count removes nothing: those rows are simply laid out as non-fixed. Layout is re-run in
        /// both cases.
        /// </summary>
        public int FixedRows
        {
            get => _fixedRows;
            set
            {
                int oldFixedRows = _fixedRows;
                _fixedRows = Math.Max(0, value);
                if (_fixedRows > oldFixedRows)
                {
                    for (int i = oldFixedRows; i < _fixedRows; i++)
                    {
                        GetOrCreateRowInstance(i, false);
                    }
                }
                UpdateLayout();
            }
        }

        /// <summary>
        /// Works like FixedRows. New fixed columns get the names FixedCol{i} and "Fixed Header {i}"
        /// only when no column exists at that index yet.
        /// </summary>
        public int FixedColumns
        {
            get => _fixedColumns;
            set
            {
                int oldFixedCols = _fixedColumns;
                _fixedColumns = Math.Max(0, value);
                if (_fixedColumns > oldFixedCols)
                {
                    for (int i = oldFixedCols; i < _fixedColumns; i++)
                    {
                        GetOrCreateColumnInstance(i, $"FixedCol{i}", $"Fixed Header {i}", isEditable: false);
                    }
                }
                UpdateLayout();
            }
        }

        /// <summary>
        /// Clamped to at least 1 because hit-testing divides pixel offsets by this value. The
        /// setter does not re-run layout.
        /// </summary>
        public int DefaultRowHeight
        {
            get => _defaultRowHeight;
            set => _defaultRowHeight = Math.Max(1, value);
        }

        /// <summary>
        /// Exposes the live dictionary, so callers can add or remove merge entries directly without
        /// any event being raised.
        /// </summary>
        public Dictionary<long, CellMergeInfo> MergedCells => _mergedCells;

        public float Zoom
        {
            get => _zoom;
            set
            {
                // Non-positive values and repeats of the current value are ignored, so layout
                // re-runs only on a real change.
                if (value > 0 && _zoom != value)
                {
                    _zoom = value;
                    UpdateLayout();
                }
            }
        }

        // --- Data Access ---

        public GridCell GetCell(int columnIndex, int rowIndex)
        {
            // This is a read-only path. Out-of-range or uninstantiated positions return a new
            // empty GridCell instead of throwing, and no row or column is created.
            if (rowIndex < 0 || rowIndex >= VirtualRowCount || columnIndex < 0 || columnIndex >= VirtualColumnCount)
                return new GridCell(null);

            if (_instantiatedRows.TryGetValue(rowIndex, out var row) 
                && row != null
                && _instantiatedColumns.TryGetValue(columnIndex, out var column)
                && column != null)
                return row.GetCell(column);

            return new GridCell(null);
        }

        /// <summary>
        /// The row is created before the column, so RowsAutoAdded can fire before the column
        /// exists. Out-of-range indices throw from the creators.
        /// </summary>
        public GridCell GetOrCreateCell(int columnIndex, int rowIndex)
        {
            var row = GetOrCreateRowInstance(rowIndex);
            var column = GetOrCreateColumnInstance(columnIndex);
            return row.GetCell(column);
        }

        public GridCell GetCell(GridColumn column, int row)
        {
            // Uses column.Index, so a temporary column returned by GetColumn(int) addresses the
            // same position as a stored one.
            if (column == null) return new GridCell(null);
            return GetCell(column.Index, row);
        }

        public GridCell GetCell(string columnName, int row)
        {
            var column = GetColumn(columnName);
            // GetRow never returns null. The effective check here is its range validation, so an
            // out-of-range row throws instead of yielding an empty cell.
            if (column == null || GetRow(row) == null) return new GridCell(null);
            return GetCell(column.Index, row);
        }

        /// <summary>
        /// Writing creates the row and column when needed, so any in-range cell can be set. Layout
        /// is not re-run, so new rows keep their estimated Y.
        /// </summary>
        public GridCell SetCell(int columnIndex, int rowIndex, object? value)
        {
            var row = GetOrCreateRowInstance(rowIndex);
            var column = GetOrCreateColumnInstance(columnIndex);
            return row.SetCell(column, value);
        }

        public GridCell SetCell(string columnName, int row, object? value)
        {
            // Looks up instantiated columns only. A name that would exist only as a lettered
            // virtual column throws here.
            var column = GetColumn(columnName);
            if (column == null)
                throw new Exception($"Column {columnName} does not exist.");
            return SetCell(column.Index, row, value);
        }

        public GridCell SetCell(GridColumn column, int row, object? value)
        {
            // A null column returns null instead of throwing, unlike the name-based overload.
            if (column == null) return null!;
            return SetCell(column.Index, row, value);
        }

        /// <summary>
        /// A null array does nothing, while an empty array still creates the row. rowHeight applies
        /// only if the row is new.
        /// </summary>
        public void SetCells(int rowIndex, object?[] values, int? rowHeight = null)
        {
            if (values == null) return;
            var row = GetOrCreateRowInstance(rowIndex, true, rowHeight);
            for (int i = 0; i < values.Length; i++)
            {
                // Creates columns 0 to values.Length - 1 so each array slot has a column object
                // before row.SetValues runs.
                var column = GetOrCreateColumnInstance(i);
            }
            row.SetValues(values);
        }

        /// <summary>
        /// Converts a 0-based index to spreadsheet letters in bijective base 26: 0 is "A", 25 is
        /// "Z", 26 is "AA". For 27 the first pass inserts 'B' and leaves 27/26-1=0, and the second
        /// inserts 'A', giving "AB". Negative input returns an empty name.
        /// </summary>
        private string GetColumnNameFromGrid(int columnIndex0Based)
        {
            if (columnIndex0Based < 0) return "";
            StringBuilder sb = new StringBuilder();
            do
            {
                sb.Insert(0, (char)('A' + (columnIndex0Based % 26)));
                // The -1 makes the base bijective. Without it, 26 would give "BA" instead of "AA".
                columnIndex0Based = (columnIndex0Based / 26) - 1;
            } while (columnIndex0Based >= 0);
            return sb.ToString();
        }

        /// <summary>
        /// Unlike GetOrCreateColumnInstance, this never stores anything. An uninstantiated index
        /// returns a new GridColumn flagged Uninstantiated, with the same estimated X formula.
        /// </summary>
        public GridColumn GetColumn(int index)
        {
            if (index < 0 || index >= VirtualColumnCount) throw new ArgumentOutOfRangeException(nameof(index), "Column index is out of virtual bounds.");
            if (_instantiatedColumns.TryGetValue(index, out var column))
                return column;
            var aboveColumn = _instantiatedColumns.Where(x => x.Key < index).OrderByDescending(x=>x.Key).FirstOrDefault().Value;
            var name = GetColumnNameFromGrid(index - 1);

            return new GridColumn(this, name, name) { Index = index, BasicWidth = DefaultColumnWidth, IsEditable = true, Visible = true, Uninstantiated = true,
                X = (aboveColumn?.X ?? 0) + (aboveColumn?.BasicWidth ?? DefaultColumnWidth) + (index - (aboveColumn?.Index ?? 0) - 1) * DefaultColumnWidth };  // Read-only temp
        }

        /// <summary>
        /// Linear scan of instantiated columns, returning null when nothing matches. With duplicate
        /// names, the first one in dictionary enumeration wins.
        /// </summary>
        public GridColumn GetColumn(string columnName)
        {
            return _instantiatedColumns.FirstOrDefault(c => c.Value.Name == columnName).Value; // This is slow for virtual grid, but ok.
        }

        /// <summary>
        /// Returns the stored row or a new, unstored row flagged Uninstantiated. Its Y uses the
        /// same estimate as GetOrCreateRowInstance.
        /// </summary>
        public GridRow GetRow(int virtualIndex)
        {
            if (virtualIndex < 0 || virtualIndex >= VirtualRowCount) throw new ArgumentOutOfRangeException(nameof(virtualIndex), "Row index is out of virtual bounds.");
            if (_instantiatedRows.TryGetValue(virtualIndex, out var row))
                return row;
            var aboveRow = _instantiatedRows.Where(x => x.Key < virtualIndex).OrderByDescending(x=>x.Key).FirstOrDefault().Value;
            var result = new GridRow(this) { BasicHeight = DefaultRowHeight, IsEditable = true, Visible = true, Uninstantiated = true,
                Y = (aboveRow?.Y ?? 0) + (aboveRow?.BasicHeight ?? DefaultRowHeight) + (virtualIndex - (aboveRow?.Index ?? 0) - 1) * DefaultRowHeight };  // Read-only temp

            // Unlike the creation path, this numbers every index, including fixed rows. With one
            // fixed row, index 0 gets "0".
            result.SetCell(0, (virtualIndex + 1 - FixedRows).ToString());

            return result;
        }

        public GridRow AddRow()
        {
            var newRow = new GridRow(this) { BasicHeight = DefaultRowHeight };
            return AddRow(newRow);
        }

        /// <summary>
        /// The row is stored one past the largest key, and Index is not read. An empty map gives
        /// DefaultIfEmpty(0).Max()+1 = 1, leaving 0 for the header. Keys {0,1,5} place the row at
        /// 6.
        /// </summary>
        public GridRow AddRow(GridRow row)
        {
            if (row == null) throw new ArgumentNullException(nameof(row));
            int nextVirtualIndex = _instantiatedRows.Keys.DefaultIfEmpty(0).Max() + 1;

            // Layout is not re-run here, so the row's Y stays as it was until UpdateLayout.
            // RowsAutoAdded is not raised.
            row.Uninstantiated = false;
            _instantiatedRows[nextVirtualIndex] = row;
            OnDataChanged(EventArgs.Empty);
            return row;
        }

        public void RemoveRow(GridRow row)
        {
            if (row == null) return;
            // The key is taken from row.Index, so a row whose Index does not match its key is not
            // found and nothing changes.
            var rowIndex = row.Index;
            // Other rows keep their keys. The freed index becomes a gap that layout fills with one
            // default-height row.
            bool changed = _instantiatedRows.Remove(rowIndex);

            if (changed)
            {
                if (_mergedCells.Count > 0 && rowIndex != -1)
                {
                    // Drops each merge whose row span contains the removed index. A merge with
                    // FromRow 3 and Rows 2 covers rows 3 to 4, so removing row 4 drops it.
                    var keysToRemove = _mergedCells.Where(kvp => kvp.Value.FromRow <= rowIndex && (kvp.Value.FromRow + kvp.Value.Rows - 1) >= rowIndex).Select(kvp => kvp.Key).ToList();
                    foreach (var key in keysToRemove) _mergedCells.Remove(key);
                }
                UpdateLayout();
                OnDataChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Removes all rows and every merge, including merges that span only columns.
        /// </summary>
        public void ClearRows()
        {
            _instantiatedRows.Clear();
            _mergedCells.Clear();

            var fr = _fixedRows;
            // Zeroing the field first makes the setter see an increase, so it recreates fixed rows
            // 0 to fr-1 as non-editable. Without this, no header rows would come back.
            this._fixedRows = 0;
            this.FixedRows = fr; // care headers columns

            OnDataChanged(EventArgs.Empty);
            UpdateLayout();
        }

        /// <summary>
        /// Keeps fixed rows and merges that lie entirely inside them. Every other row and merge is
        /// removed.
        /// </summary>
        public void ClearNonFixedRows()
        {
            foreach (var item in _instantiatedRows.Where(IsNonFixedRow).ToList())
                _instantiatedRows.Remove(item.Key);
            if (_mergedCells.Count > 0)
            {
                List<KeyValuePair<long, CellMergeInfo>> mergesToRemove = new();
                foreach (var info in _mergedCells.Values.Distinct().ToList())
                {
                    // A merge is dropped if any of its rows reaches the non-fixed area. With one
                    // fixed row, a merge from row 0 spanning 2 rows ends at row 1 and is removed.
                    if (info.FromRow >= _fixedRows || (info.FromRow + info.Rows - 1) >= _fixedRows)
                    {
                        // Removes every cell key pointing at this merge, including cells outside
                        // the non-fixed rows.
                        var keysToRemove = _mergedCells.Where(kvp => kvp.Value.Equals(info)).Select(kvp => kvp.Key).ToList();
                        foreach (var key in keysToRemove) _mergedCells.Remove(key);
                    }
                }
            }
            OnDataChanged(EventArgs.Empty);
            UpdateLayout();
        }

        /// <summary>
        /// An existing column at the same index is replaced. Layout is not re-run, so X values stay
        /// stale until UpdateLayout.
        /// </summary>
        public void AddColumn(GridColumn column)
        {
            if (column == null) throw new ArgumentNullException(nameof(column));
            // A column that names no index yet (a new GridColumn) goes after the last one.
            if (column.Index < 0) column.Index = _instantiatedColumns.Count == 0 ? 0 : _instantiatedColumns.Keys.Max() + 1;
            if (column.Index < 0 || column.Index >= VirtualColumnCount) throw new ArgumentOutOfRangeException("Index", "Column index is out of virtual bounds.");

            column.Uninstantiated = false;
            _instantiatedColumns[column.Index] = column;
            // The header cell is written into row 0 only when fixed rows are enabled and that row
            // exists.
            if (_fixedRows > 0 && _instantiatedRows.TryGetValue(0, out var headerRow) && headerRow != null)
            {
                headerRow.SetCell(column, column.Header);
            }
            OnDataChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Same rules as RemoveRow, applied to columns and to merges spanning the removed column
        /// index.
        /// </summary>
        public void RemoveColumn(GridColumn column)
        {
            if (column == null) return;
            var columnIndex = column.Index;
            bool changed = _instantiatedColumns.Remove(columnIndex);

            if (changed)
            {
                if (_mergedCells.Count > 0)
                {
                    // A merge with FromColumn 2 and Columns 3 covers columns 2 to 4, so removing
                    // column 3 drops it.
                    var keysToRemove = _mergedCells.Where(kvp => kvp.Value.FromColumn <= columnIndex && (kvp.Value.FromColumn + kvp.Value.Columns - 1) >= columnIndex).Select(kvp => kvp.Key).ToList();
                    foreach (var key in keysToRemove) _mergedCells.Remove(key);
                }
                UpdateLayout();
                OnDataChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Mirrors ClearRows. All columns and merges are removed, and zeroing _fixedColumns first
        /// makes the setter recreate fixed columns 0 to fc-1.
        /// </summary>
        public void ClearColumns()
        {
            _instantiatedColumns.Clear();
            _mergedCells.Clear();
            
            var fc = _fixedColumns;
            this._fixedColumns = 0;
            this.FixedColumns = fc; // care headers columns

            OnDataChanged(EventArgs.Empty);
            UpdateLayout();
        }

        /// <summary>
        /// Maps a content-space Y pixel to a virtual row index. Stored rows are used where they
        /// exist, and default-height arithmetic covers the gaps. With adjustEnd true, points
        /// outside known rows are clamped to a nearby index. With adjustEnd false they return -1.
        /// </summary>
        public int GetRowIndexAt(int y, bool adjustEnd = true)
        {
            if (RowCount == 0) return -1;
            // Hidden rows are left out because layout gives them Y=-1. Including them would break
            // the ascending-Y order that the binary search relies on.
            List<GridRow> visibleInstantiatedRows = _instantiatedRows.Values
                                                    .Where(r => r.IsVisible())
                                                    .OrderBy(r => r.Index).ToList();

            // Handle empty list case for formula
            if (visibleInstantiatedRows.Count == 0)
            {
                // Used when no row is stored. With height 25, y=130 maps to row 5.
                int formulaCalculatedIndex = (y >= 0) ? (y / _defaultRowHeight) : -1;
                if (formulaCalculatedIndex < 0 || formulaCalculatedIndex >= RowCount) { return adjustEnd ? Math.Max(0, Math.Min(RowCount - 1, formulaCalculatedIndex)) : -1; }
                return formulaCalculatedIndex;
            }

            // --- Handle point before first instantiated row ---
            GridRow firstInstantiatedRow = visibleInstantiatedRows[0];
            int regionStart = firstInstantiatedRow.Y; // Top boundary of first instantiated row
            if (y < regionStart)
            {
                if (!adjustEnd) return -1; // Indicate point is outside calculated grid area if not adjusting
                // Points above the first stored row use the formula, capped below that row's
                // index. First row index 4 at Y=100 with y=60 gives min(2,3)=2.
                return Math.Min(Math.Max(0, y / _defaultRowHeight), firstInstantiatedRow.Index - 1); // Return formula result clamped to be before the first instantiated row
            }

            // --- Binary Search for Upper Bound ---
            int left = 0, right = visibleInstantiatedRows.Count - 1;
            // After the loop, right is the last list position whose Y is at or below y. For Ys
            // [0,25,100] and y=60, right is 1.
            while (left <= right) { int mid = left + (right - left) / 2; if (visibleInstantiatedRows[mid].Y <= y) { left = mid + 1; } else { right = mid - 1; } }
            int regionStartIndex = right; // Index of the row whose region might contain 'y'

            // --- Check Based on Found Region ---
            if (regionStartIndex >= 0) // Point is at or after the start of some instantiated row
            {
                GridRow regionStartRow = visibleInstantiatedRows[regionStartIndex];
                // Uses Height rather than BasicHeight, matching the values UpdateLayout used when
                // stacking rows.
                int gridRowEndY = regionStartRow.Y + regionStartRow.Height; // Calculated boundary

                // 1. Is point *within the height* of this specific instantiated row?
                if (y < gridRowEndY)
                {
                    return regionStartRow.Index; // Direct hit on an instantiated row
                }

                // 2. Point is *after* this instantiated row's height, check if it's in the gap before the *next* instantiated row
                int nextRowActualIndex = (regionStartIndex + 1 < visibleInstantiatedRows.Count) ? visibleInstantiatedRows[regionStartIndex + 1].Index : RowCount;
                // Beyond the row's bottom edge, each default height in the gap is one more index.
                // Row 2 at Y=50 with height 40 ends at 90. With the next stored row at index 6,
                // the gap holds rows 3 to 5, and y=130 gives step 1, which is row 4.
                int offsetInGap = y - gridRowEndY;
                if (offsetInGap >= 0)
                {
                    int gapRows = nextRowActualIndex - regionStartRow.Index - 1;
                    int step = offsetInGap / _defaultRowHeight;
                    if (step < gapRows)
                        return regionStartRow.Index + 1 + step;
                }
            }
            if (!adjustEnd) return -1;
            // Fallback counts default-height rows past the last stored row. Last row 10 at Y=300
            // with height 25 and y=380 gives 55/25+1=3, so row 13.
            GridRow lastRow = visibleInstantiatedRows[visibleInstantiatedRows.Count - 1];
            int belowLast = y - (lastRow.Y + lastRow.Height);
            int belowIndex = (belowLast >= 0) ? belowLast / _defaultRowHeight + 1 : 0;
            return Math.Min(lastRow.Index + belowIndex, RowCount - 1);
        }

        /// <summary>
        /// Column counterpart of GetRowIndexAt. x is in viewport pixels and is shifted by
        /// scrollOffsetX into the content space where column X values live.
        /// </summary>
        public int GetColumnIndexAt(int x, int scrollOffsetX, int rowIndex, int levelOffsetWidth, bool adjustEnd = true)
        {
            if (ColumnCount == 0) return -1;
            x += scrollOffsetX;

            List<GridColumn> visibleInstantiatedCols = _instantiatedColumns.Values
                                                     .Where(c => c.Visible)
                                                     .OrderBy(c => c.Index).ToList();

            // Same case order as for rows: a formula when nothing is stored, a clamp before the
            // first column, a binary search, then the gap check and the end fallback.
            if (visibleInstantiatedCols.Count == 0)
            {
                // Calculate using formula only
                int formulaCalculatedIndex = (x >= 0) ? (x / defaultColumnWidth) : -1;
                if (formulaCalculatedIndex < 0 || formulaCalculatedIndex >= ColumnCount) { return adjustEnd ? Math.Max(0, Math.Min(ColumnCount - 1, formulaCalculatedIndex)) : -1; }
                return formulaCalculatedIndex;
            }

            // --- Handle point before first instantiated column ---
            GridColumn firstInstantiatedCol = visibleInstantiatedCols[0];
            int regionStart = firstInstantiatedCol.X;
            if (x < regionStart)
            {
                if (!adjustEnd) return -1;
                // Column 3 as the first stored column at X=300, with x=150 and width 100, gives
                // min(1,2)=1.
                return Math.Min(Math.Max(0, x / defaultColumnWidth), firstInstantiatedCol.Index - 1);
            }

            // --- Binary Search for Upper Bound ---
            int left = 0, right = visibleInstantiatedCols.Count - 1;
            // Only visible columns are searched because hidden ones have X=-1. right ends on the
            // last column starting at or before x.
            while (left <= right) { int mid = left + (right - left) / 2; if (visibleInstantiatedCols[mid].X <= x) { left = mid + 1; } else { right = mid - 1; } }
            int regionStartIndex = right;

            // --- Check Based on Found Region ---
            if (regionStartIndex >= 0) // Point is at or after the start of some instantiated column
            {
                GridColumn regionStartColumn = visibleInstantiatedCols[regionStartIndex];
                float gridColumnEndX = (float)regionStartColumn.X + regionStartColumn.Width; // Calculated boundary
                // 1. Is point *within the width* of this specific instantiated column?
                if (x < gridColumnEndX)
                {
                    return regionStartColumn.Index;
                }

                // 2. Point is in the gap before the next instantiated column?
                int nextColumnActualIndex = (regionStartIndex + 1 < visibleInstantiatedCols.Count) ? visibleInstantiatedCols[regionStartIndex + 1].Index : ColumnCount;
                float offsetInGap = x - gridColumnEndX;
                if (offsetInGap >= 0)
                {
                    int gapColumns = nextColumnActualIndex - regionStartColumn.Index - 1;
                    // The (int) cast truncates the fractional gap offset. 250 pixels past a column
                    // end with width 100 is step 2.
                    int step = (int)(offsetInGap / defaultColumnWidth);
                    if (step < gapColumns)
                        return regionStartColumn.Index + 1 + step;
                }
            }
            if (!adjustEnd) return -1;
            // Fallback: point is after the end of the last visible column, calculate a formula index *after* it.
            GridColumn lastColumn = visibleInstantiatedCols[visibleInstantiatedCols.Count - 1];
            float lastColEndX = (float)lastColumn.X + lastColumn.Width;
            float belowLast = x - lastColEndX;
            // Column 8 ending at X=900 with x=1150 gives 250/100+1=3, so column 11, clamped to
            // 32766.
            int belowIndex = (belowLast >= 0) ? ((int)(belowLast / defaultColumnWidth)) + 1 : 0;
            return Math.Min(lastColumn.Index + belowIndex, ColumnCount - 1); // Point is beyond the last defined column
        }

        /// <summary>
        /// Rows are laid out before columns. LayoutChanged fires once, from the column pass.
        /// </summary>
        public void UpdateLayout()
        {
            UpdateRowLayout();
            UpdateColumnLayout();
        }

        /// <summary>
        /// Fixed rows are stacked from Y=0 first, and an absent fixed row still takes one default
        /// height. Non-fixed rows follow in key order, with each key gap adding default heights.
        /// Hidden rows get Y=-1 and take no space. With one fixed row of 25, row 1 (25) and row 4
        /// (40): row 1 is at Y=25, the two missing rows add 50, and row 4 is at Y=100.
        /// </summary>
        private void UpdateRowLayout()
        {
            int currentY = 0;
            // Fixed Rows
            for (int i = 0; i < _fixedRows; i++)
            {
                if (_instantiatedRows.TryGetValue(i, out var row))
                {
                    if (row.IsVisible())
                    {
                        row.Y = currentY;
                        currentY += row.Height;
                    }
                    else
                    {
                        row.Y = -1; // Mark as unlayouted if not visible
                    }
                }
                else // Provide default height for uninstantiated fixed rows
                {
                    currentY += _defaultRowHeight;
                }
            }

            // Non-Fixed Rows
            int expectedPhysicalRowIdx = _fixedRows;
            foreach (var kvp in _instantiatedRows.OrderBy(kv => kv.Key))
            {
                int virtualRowIdx = kvp.Key;
                GridRow row = kvp.Value;
                // Fixed rows were placed by the first loop and must not be stacked twice.
                if (virtualRowIdx < _fixedRows) continue;
                if (virtualRowIdx > expectedPhysicalRowIdx)
                {
                    int gapRows = virtualRowIdx - expectedPhysicalRowIdx;
                    currentY += gapRows * _defaultRowHeight;
                }
                // Advances the expected index past this key, so the next key's difference counts
                // only the missing rows.
                expectedPhysicalRowIdx = virtualRowIdx + 1;
                if (row.IsVisible())
                {
                    row.Y = currentY;
                    currentY += row.Height;
                }
                else
                {
                    row.Y = -1;
                }
            }
        }
        /// <summary>
        /// Full column layout from the first column with no forced offset.
        /// </summary>
        public void UpdateColumnLayout() { UpdateColumnLayout(0, 0); }
        /// <summary>
        /// Fixed columns are always re-stacked from X=0. Non-fixed columns with keys below
        /// startFromVirtualIndex are skipped and keep their old X. A positive initialOffsetX
        /// replaces the running X before non-fixed columns. With start 10, offset 800 and the first
        /// stored key 12, column 12 gets X = 800 + 2*100 = 1000.
        /// </summary>
        public void UpdateColumnLayout(int startFromVirtualIndex, int initialOffsetX)
        {
            int currentX = 0;
            // Fixed Columns
            for (int i = 0; i < _fixedColumns; i++)
            {
                if (_instantiatedColumns.TryGetValue(i, out var column))
                {
                    if (column.Visible)
                    {
                        column.X = currentX;
                        currentX += column.Width;
                    }
                    else
                    {
                        column.X = -1;
                    }
                }
                else // Uninstantiated fixed columns use default width
                {
                    currentX += defaultColumnWidth;
                }
            }

            // Applied after the fixed loop, so only the non-fixed part starts at the given offset.
            if (initialOffsetX > 0)
                currentX = initialOffsetX;

            // Non-Fixed Columns
            int startVirtualIdxForCalc = Math.Max(_fixedColumns, startFromVirtualIndex);
            // The gap count starts at the first non-fixed or requested index, so gaps below the
            // start index are not counted.
            int expectedPhysicalColIdx = startVirtualIdxForCalc;
            foreach (var kvp in _instantiatedColumns.OrderBy(kv => kv.Key))
            {
                int virtualColIdx = kvp.Key;
                GridColumn column = kvp.Value;
                if (virtualColIdx < startVirtualIdxForCalc) continue;
                if (virtualColIdx > expectedPhysicalColIdx)
                {
                    int gapCols = virtualColIdx - expectedPhysicalColIdx;
                    if (gapCols > 0) currentX += gapCols * defaultColumnWidth;
                }
                expectedPhysicalColIdx = virtualColIdx + 1;
                if (column.Visible)
                {
                    column.X = currentX;
                    currentX += column.Width;
                }
                else
                {
                    column.X = -1;
                }
            }
            OnLayoutChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Stores the row at rowIndex, replacing any row already there, then points the row at this
        /// grid. The replaced row keeps whatever Grid reference it had.
        /// </summary>
        public void UpdateRow(int rowIndex, GridRow gridRow)
        {
            if (gridRow == null) throw new ArgumentNullException(nameof(gridRow));
            if (rowIndex < 0 || rowIndex >= VirtualRowCount) throw new ArgumentOutOfRangeException(nameof(rowIndex));

            _instantiatedRows[rowIndex] = gridRow;
            gridRow.Grid = this; // <-- force grid reference
            gridRow.InvalidateIndex();

            OnDataChanged(EventArgs.Empty);
            UpdateLayout();
        }

        /// <summary>
        /// Sorts only non-fixed rows, then re-keys them contiguously from _fixedRows, so gaps
        /// between row keys disappear. Keys {0,3,7,9} with one fixed row become 0 plus three rows
        /// at 1, 2 and 3. Merges are not moved with the rows. A column that is not instantiated
        /// leaves the grid unchanged.
        /// </summary>
        public void OrderByColumn(int columnIndex)
        {
            if (columnIndex < 0 || columnIndex >= VirtualColumnCount || !_instantiatedColumns.ContainsKey(columnIndex))
                return;

            // Collect rows (fixed and non-fixed)
            var fixedRowsData = _instantiatedRows
                .Where(kv => kv.Key < _fixedRows)
                .OrderBy(kv => kv.Key) // Keep fixed rows in original order
                .ToList();

            var nonFixedRowsData = _instantiatedRows
                .Where(kv => kv.Key >= _fixedRows)
                .ToList();

            // List.Sort is not stable, so rows with equal values may change relative order.
            nonFixedRowsData.Sort((a, b) =>
            {
                var cellA = a.Value.GetCell(columnIndex);
                var cellB = b.Value.GetCell(columnIndex);
                
                // Uses the raw value when it is IComparable, otherwise its string form. Values
                // must be mutually comparable: an int compared with a string makes CompareTo
                // throw, which fails the sort.
                IComparable? valA = (cellA?.Value as IComparable) ?? cellA?.GetValueString();
                IComparable? valB = (cellB?.Value as IComparable) ?? cellB?.GetValueString();
                if (valA == null && valB == null) return 0;
                // Rows with no comparable value sort first in ascending order.
                if (valA == null) return -1;
                if (valB == null) return 1;
                return valA.CompareTo(valB);
            });

            // Clearing first keeps old keys from surviving next to the new contiguous ones.
            _instantiatedRows.Clear();

            foreach (var kvp in fixedRowsData)
            {
                var row = kvp.Value;
                _instantiatedRows[kvp.Key] = row;
            }

            for (int i = 0; i < nonFixedRowsData.Count; i++)
            {
                var row = nonFixedRowsData[i].Value;
                int newVirtualIndex = _fixedRows + i;
                _instantiatedRows[newVirtualIndex] = row;
            }

            UpdateLayout();
            OnDataChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Descending twin of OrderByColumn, with the same re-keying from _fixedRows and the same
        /// comparison rules.
        /// </summary>
        public void OrderByColumnDescending(int columnIndex)
        {
            if (columnIndex < 0 || columnIndex >= VirtualColumnCount || !_instantiatedColumns.ContainsKey(columnIndex))
                return;

            // Collect rows (fixed and non-fixed)
            var fixedRowsData = _instantiatedRows
                .Where(kv => kv.Key < _fixedRows)
                .OrderBy(kv => kv.Key) // Keep fixed rows in original order
                .ToList();

            var nonFixedRowsData = _instantiatedRows
                .Where(kv => kv.Key >= _fixedRows)
                .ToList();

            nonFixedRowsData.Sort((a, b) =>
            {
                var cellA = a.Value.GetCell(columnIndex);
                var cellB = b.Value.GetCell(columnIndex);
                
                IComparable? valA = (cellA?.Value as IComparable) ?? cellA?.GetValueString();
                IComparable? valB = (cellB?.Value as IComparable) ?? cellB?.GetValueString();
                if (valA == null && valB == null) return 0;
                // Rows with no comparable value sort last here, mirroring their first place in
                // ascending order.
                if (valA == null) return 1;
                if (valB == null) return -1;
                return -valA.CompareTo(valB);
            });

            _instantiatedRows.Clear();

            foreach (var kvp in fixedRowsData)
            {
                var row = kvp.Value;
                _instantiatedRows[kvp.Key] = row;
            }

            for (int i = 0; i < nonFixedRowsData.Count; i++)
            {
                var row = nonFixedRowsData[i].Value;
                int newVirtualIndex = _fixedRows + i;
                _instantiatedRows[newVirtualIndex] = row;
            }

            UpdateLayout();
            OnDataChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Reads the current _fixedRows at call time, so the split follows the latest FixedRows
        /// value.
        /// </summary>
        private bool IsNonFixedRow(KeyValuePair<int, GridRow> kvp) => kvp.Key >= _fixedRows;



        /// <summary>
        /// Returns rectangles in content coordinates with no scroll offset applied. Stored
        /// positions are used when both objects exist. Otherwise the temporary objects from
        /// GetColumn and GetRow supply estimated positions, and indices too large for the grid
        /// throw there.
        /// </summary>
        public Rectangle GetCellBounds(int columnIndex, int rowIndex)
        {
            if (columnIndex < 0 || rowIndex < 0) return Rectangle.Empty;
            if (_instantiatedColumns.TryGetValue(columnIndex, out var column) && _instantiatedRows.TryGetValue(rowIndex, out var row))
            {
                return new Rectangle(column.X, row.Y, column.Width, row.Height);
            }
            var colLayout = GetColumn(columnIndex);
            var rowLayout = GetRow(rowIndex);
            return new Rectangle(colLayout.X, rowLayout.Y, colLayout.Width, rowLayout.Height);
        }

        /// <summary>
        /// Places the row at exactly that key, replacing any row already there. Later rows are not
        /// shifted and layout is not re-run.
        /// </summary>
        public void InsertRow(int index, GridRow row)
        {
            if (row == null) throw new ArgumentNullException(nameof(row));

            int targetActualIndex = index;
            if (targetActualIndex < 0 || targetActualIndex >= VirtualRowCount)
                throw new ArgumentOutOfRangeException(nameof(index), "Target virtual index is out of bounds.");

            _instantiatedRows[targetActualIndex] = row;

            OnDataChanged(EventArgs.Empty);
        }

        public void InsertColumn(int index, GridColumn column)
        {
            if (column == null) throw new ArgumentNullException(nameof(column));

            // A negative index falls through to AddColumn's append rule. A column already at that
            // index is replaced.
            column.Index = index;
            AddColumn(column);
        }

        /// <summary>
        /// Moves only when the given object is the one stored under its Index. A column already at
        /// the target is overwritten and drops out of the grid. Merges stay where they were.
        /// </summary>
        public void MoveColumn(GridColumn column, int newVirtualPosition)
        {
            if (column == null || column.Index == newVirtualPosition) return;
            if (newVirtualPosition < 0 || newVirtualPosition >= VirtualColumnCount) return;

            if (!_instantiatedColumns.ContainsKey(column.Index) || !ReferenceEquals(_instantiatedColumns[column.Index], column))
            {
                return;
            }

            _instantiatedColumns.Remove(column.Index);
            column.Index = newVirtualPosition;
            _instantiatedColumns[newVirtualPosition] = column;
            UpdateLayout();
            OnDataChanged(EventArgs.Empty);
        }

        public void MoveRow(GridRow row, int newVirtualPosition)
        {
            if (row == null) return;
            int currentVirtualPosition = row.Index;
            // An Index of -1 marks a row not in the grid, so nothing moves.
            if (currentVirtualPosition == -1 || currentVirtualPosition == newVirtualPosition) return;
            if (newVirtualPosition < 0 || newVirtualPosition >= VirtualRowCount) return;

            if (!_instantiatedRows.ContainsKey(currentVirtualPosition) || !ReferenceEquals(_instantiatedRows[currentVirtualPosition], row))
            {
                return;
            }

            _instantiatedRows.Remove(currentVirtualPosition);
            // Any row already at the target key is replaced and drops out of the grid.
            _instantiatedRows[newVirtualPosition] = row;
            UpdateLayout();
            OnDataChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Lets callers raise DataChanged after changes, such as direct cell writes, that do not
        /// raise it themselves.
        /// </summary>
        public void NotifyDataChange()
        {
            OnDataChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Walks rows in dictionary enumeration order, starting after parentRow. It collects rows
        /// whose TreeData.Parent is parentRow and stops at the first row with no TreeData or with a
        /// level at or above the parent's. For a parent at level 1 followed by levels 2, 3, 2, 1,
        /// the walk stops at the final level-1 row.
        /// </summary>
        public List<GridRow> GetTreeChildrenOf(GridRow parentRow)
        {
            var children = new List<GridRow>();
            if (parentRow == null || parentRow.TreeData == null) return children;

            bool foundParent = false;
            foreach (var rowEntry in _instantiatedRows.Values)
            {
                if (!foundParent)
                {
                    if (ReferenceEquals(rowEntry, parentRow)) foundParent = true;
                    continue;
                }
                if (rowEntry.TreeData == null) break;
                if (ReferenceEquals(rowEntry.TreeData.Parent, parentRow)) children.Add(rowEntry);
                // The level check comes after the add. A row one step up ends the walk without
                // being collected, because its Parent is not parentRow.
                if (rowEntry.TreeData.Level <= parentRow.TreeData.Level) break;
            }
            return children;
        }

        /// <summary>
        /// Unlike GetCell, returns null rather than an empty cell when the row or column is not
        /// instantiated.
        /// </summary>
        public GridCell? TryGetCell(int columnIndex, int rowIndex)
        {
            if (IsCellDefined(columnIndex, rowIndex)) return GetCell(columnIndex, rowIndex);
            return null;
        }

        /// <summary>
        /// True only when both the row and the column objects exist. A stored row alone is not
        /// enough.
        /// </summary>
        public bool IsCellDefined(int columnIndex, int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= VirtualRowCount || columnIndex < 0 || columnIndex >= VirtualColumnCount) return false;
            if (_instantiatedRows.TryGetValue(rowIndex, out var row) && row != null &&
                _instantiatedColumns.TryGetValue(columnIndex, out var col) && col != null)
                return true;
            return false;
        }

        /// <summary>
        /// Returns true for every in-range cell. The IsEditable flags set on rows and columns are
        /// not read here.
        /// </summary>
        public bool IsCellEditable(int columnIndex, int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= VirtualRowCount || columnIndex < 0 || columnIndex >= VirtualColumnCount) return false;
            return true;
        }

        public bool HasColumn(string name)
        {
            return _instantiatedColumns.Any(c => c.Value.Name == name);
        }

        /// <summary>
        /// Covers columns fromColumn to fromColumn+columnsToMerge-1 and the matching rows. Any
        /// existing merge touching the area is removed in full, including its cells outside the new
        /// area. The new merge's info is then stored on every covered cell. Raises LayoutChanged
        /// but not DataChanged.
        /// </summary>
        public void MergeCells(int fromColumn, int fromRow, int columnsToMerge, int rowsToMerge)
        {
            if (fromColumn < 0 || fromRow < 0 || columnsToMerge <= 0 || rowsToMerge <= 0)
                throw new ArgumentException("Invalid merge parameters.");
            if (fromColumn + columnsToMerge > VirtualColumnCount || fromRow + rowsToMerge > VirtualRowCount)
                throw new ArgumentOutOfRangeException("Merge extends beyond virtual grid bounds.");

            var mergeInfo = new CellMergeInfo(fromColumn, fromRow, columnsToMerge, rowsToMerge);
            List<long> keysToMerge = new List<long>();
            HashSet<CellMergeInfo> overlappingInfos = new HashSet<CellMergeInfo>();
            for (int r = 0; r < rowsToMerge; r++)
            {
                for (int c = 0; c < columnsToMerge; c++)
                {
                    // The key is built in long arithmetic so the row multiplication cannot
                    // overflow int. Column indices stay below VirtualRowCount, so different cells
                    // never share a key. Column 3, row 2 gives 3 + 2*2147483647 = 4294967297.
                    long key = (fromColumn + c) + (fromRow + r) * (long)VirtualRowCount;
                    keysToMerge.Add(key);
                    if (_mergedCells.TryGetValue(key, out var existingMergeInfo) && existingMergeInfo != null) overlappingInfos.Add(existingMergeInfo);
                }
            }
            // An old merge partly overlapping the new area is cleared everywhere. Old 2-column
            // merge at columns 0 to 1 and a new merge starting at column 1 also frees column 0.
            foreach (var oldInfo in overlappingInfos)
            {
                var keysToRemove = _mergedCells.Where(kvp => kvp.Value.Equals(oldInfo)).Select(kvp => kvp.Key).ToList();
                foreach (var key in keysToRemove) _mergedCells.Remove(key);
            }
            foreach (var key in keysToMerge) _mergedCells[key] = mergeInfo;
            OnLayoutChanged(EventArgs.Empty);
        }


        /// <summary>
        /// Starts from the virtual total and subtracts only instantiated hidden rows, so every
        /// uninstantiated row counts as visible.
        /// </summary>
        public int GetVisibleRowsCount()
        {
            return RowCount - _instantiatedRows.Count(r => r.Value.Visible == false);
        }

        public int GetVisibleColumnsCount()
        {
            return ColumnCount - _instantiatedColumns.Count(r => r.Value.Visible == false);
        }

        /// <summary>
        /// Returns the first and last visible row keys overlapping the viewport, compared with Y
        /// directly. The viewport must therefore be in content coordinates. The loop looks up keys
        /// 0 to Count-1 by indexer, so it needs contiguous keys from 0; a missing key throws
        /// KeyNotFoundException.
        /// </summary>
        public (int firstIndex, int lastIndex) GetVisibleRowIndices(Rectangle viewport)
        {
            int firstVisibleArrayIdx = -1, lastVisibleArrayIdx = -1;
            if (_instantiatedRows.Count == 0) return (-1, -1);
            for (int i = 0; i < _instantiatedRows.Count; i++)
            {
                GridRow row = _instantiatedRows[i]; // Row object has Y and Height set by UpdateLayout
                if (row.IsVisible())
                {
                    // Overlap test with an exclusive bottom edge. For Top 100, Bottom 200 and
                    // 25-pixel rows from 0, rows 4 to 7 match; row 8 at Y=200 does not and ends
                    // the loop.
                    if (row.Y < viewport.Bottom && row.Y + row.Height > viewport.Top)
                    {
                        if (firstVisibleArrayIdx == -1) firstVisibleArrayIdx = i;
                        lastVisibleArrayIdx = i;
                    }
                    else if (firstVisibleArrayIdx != -1 && row.Y >= viewport.Bottom) { break; }
                }
            }
            return (firstVisibleArrayIdx, lastVisibleArrayIdx);
        }

        /// <summary>
        /// Column counterpart of GetVisibleRowIndices, with the same contiguous-key requirement.
        /// Fixed columns are tested unscrolled so they stay pinned, and other columns are shifted
        /// left by scrollOffsetX.
        /// </summary>
        public (int firstIndex, int lastIndex) GetVisibleColumnIndices(Rectangle viewport, int scrollOffsetX)
        {
            int firstVisibleArrayIdx = -1, lastVisibleArrayIdx = -1;
            if (_instantiatedColumns.Count == 0) return (-1, -1);
            for (int i = 0; i < _instantiatedColumns.Count; i++)
            {
                GridColumn column = _instantiatedColumns[i];
                if (column.Visible)
                {
                    int effectiveX;
                    if (i < FixedColumns) effectiveX = column.X;
                    else effectiveX = column.X - scrollOffsetX;
                    if (effectiveX < viewport.Right && effectiveX + column.Width > viewport.Left)
                    {
                        if (firstVisibleArrayIdx == -1) firstVisibleArrayIdx = i;
                        lastVisibleArrayIdx = i;
                    }
                    else if (firstVisibleArrayIdx != -1 && effectiveX >= viewport.Right) { break; }
                }
            }
            return (firstVisibleArrayIdx, lastVisibleArrayIdx);
        }

        /// <summary>
        /// Linear search by the == operator. Returns -1 when the row is not stored, through the
        /// supplied default pair.
        /// </summary>
        public int GetRowIndex(GridRow gridRow)
        {
            return _instantiatedRows.FirstOrDefault(x=>x.Value == gridRow, new KeyValuePair<int, GridRow>(-1, null)).Key;
        }

        /// <summary>
        /// Hit-tests x against columns while one column is being dragged. A visible dragged column
        /// missing from the dictionary is inserted by Index. Its left edge is taken from
        /// startDraggedColumnPosition instead of X. The rest follows GetColumnIndexAt, except that
        /// any point past the handled regions returns the last virtual column.
        /// </summary>
        public int GetFirstVisibleColumnIndex(int x, GridColumn draggedColumn, int startDraggedColumnPosition)
        {
            if (ColumnCount == 0) return -1;
            var cols = _instantiatedColumns.Values.Where(c => c.Visible).OrderBy(c => c.Index).ToList();

            if (draggedColumn is not null && draggedColumn.Visible && !cols.Contains(draggedColumn))
            {
                // BinarySearch needs cols sorted by Index, which the OrderBy above guarantees.
                int insertIdx = cols.BinarySearch(draggedColumn, Comparer<GridColumn>.Create((a, b) => a.Index.CompareTo(b.Index))
                );
                // The bitwise complement of a negative BinarySearch result is the insertion point
                // that keeps Index order.
                if (insertIdx < 0) insertIdx = ~insertIdx;   // negative ⇒ not found
                cols.Insert(insertIdx, draggedColumn);
            }

            // If still nothing to binary-search, fall back to raw formula
            if (cols.Count == 0)
                return Math.Min(Math.Max(x >= 0 ? x / defaultColumnWidth : 0, 0), ColumnCount - 1);

            // Only the dragged column's left edge is overridden. All columns keep their own Width.
            float LeftOf(GridColumn c) => ReferenceEquals(c, draggedColumn) ? startDraggedColumnPosition : c.X;
            float WidthOf(GridColumn c) => c.Width;

            var first = cols[0];
            float firstX = LeftOf(first);

            if (x < firstX)
            {
                // A first column at index 0 makes the cap -1 for points left of it.
                int idx = Math.Min(Math.Max(x >= 0 ? x / defaultColumnWidth : 0, 0), first.Index - 1);

                return idx;
            }

            int lo = 0, hi = cols.Count - 1;
            while (lo <= hi)
            {
                int mid = (lo + hi) >> 1;
                if (LeftOf(cols[mid]) <= x) lo = mid + 1;
                else hi = mid - 1;
            }

            // hi is the last list position whose left edge is at or before x, or -1 when none is.
            int r = hi;                       // region index
            if (r >= 0)                       // inside / after an instantiated column
            {
                var col = cols[r];
                float colRight = LeftOf(col) + WidthOf(col);

                if (x < colRight)
                {
                    return col.Index;
                }

                int nextIdx = (r + 1 < cols.Count) ? cols[r + 1].Index : ColumnCount;
                float gapStart = colRight;
                int gapLen = nextIdx - col.Index - 1;
                int step = (int)((x - gapStart) / defaultColumnWidth);

                // step must be non-negative and within the gap. Otherwise the method falls through
                // to the last virtual column.
                if (step >= 0 && step < gapLen)
                    return col.Index + 1 + step;
            }
            return ColumnCount - 1;
        }

        public int GetLastVisibleColumnIndex(int firstColumnIndex, int right, GridColumn draggedColumn, int startDraggedColumnPosition)
        {
            if (ColumnCount == 0) return -1;
            firstColumnIndex = Math.Max(0, Math.Min(firstColumnIndex, ColumnCount - 1));
            // right is treated as exclusive, so the probe sits on the last pixel inside it.
            // right=800 probes 799.
            int probeX = right > 0 ? right - 1 : 0;
            // The result never precedes the clamped first column, even when the probe lands
            // earlier.
            return Math.Max(GetFirstVisibleColumnIndex(probeX, draggedColumn, startDraggedColumnPosition), firstColumnIndex);
        }

        /// <summary>
        /// Finds the row under y during a row drag. Layout hits on dragged rows are ignored, and
        /// the dragged rows' starting tops are checked instead. Points above 0 fall back to row 0,
        /// and other misses fall back to GetLastVisibleRow.
        /// </summary>
        public int GetFirstVisibleRowIndex(int y, List<GridRow> draggedRows, List<int> startDraggedRowPositions)
        {
            if (RowCount == 0)
                return -1;
            // Dragged rows are matched by Index, so hit-testing skips their virtual slots.
            var draggedSet = (draggedRows != null && draggedRows.Count > 0) ? new HashSet<int>(draggedRows.Select(r => r.Index)) : null;
            int hit = HitTestRowsSkippingDragged(y, draggedSet);
            if (hit != -1)
                return hit;
            if (draggedRows != null && startDraggedRowPositions != null)
            {
                // The two lists are paired by position, and extra entries in the longer one are
                // ignored.
                int count = Math.Min(draggedRows.Count, startDraggedRowPositions.Count);
                for (int i = 0; i < count; i++)
                {
                    var row = draggedRows[i];
                    int top = startDraggedRowPositions[i];
                    if (top <= y && y < top + row.Height)
                        return row.Index;
                }
            }
            if (y < 0) return 0;
            return GetLastVisibleRow();
        }

        /// <summary>
        /// Same search as GetRowIndexAt with clamping. It returns -1 instead of an index for
        /// negative y, for an index past the virtual range, and for an index that belongs to a
        /// dragged row.
        /// </summary>
        private int HitTestRowsSkippingDragged(int y, HashSet<int> draggedSet)
        {
            var list = _instantiatedRows.Values.Where(r => r.IsVisible()).OrderBy(r => r.Index).ToList();
            if (list.Count == 0)
            {
                if (y < 0)
                    return -1;
                int tmpIdx = y / _defaultRowHeight;
                if (tmpIdx >= RowCount)
                    return -1;
                if (draggedSet != null && draggedSet.Contains(tmpIdx))
                    return -1;
                return tmpIdx;
            }
            var first = list[0];
            if (y < first.Y)
            {
                if (y < 0)
                    return -1;
                int below = Math.Min(y / _defaultRowHeight, first.Index - 1);
                if (below < 0 || (draggedSet != null && draggedSet.Contains(below)))
                    return -1;
                return below;
            }
            int lo = 0, hi = list.Count - 1;
            while (lo <= hi)
            {
                int mid = (lo + hi) >> 1;
                if (list[mid].Y <= y)
                    lo = mid + 1;
                else
                    hi = mid - 1;
            }
            if (hi >= 0)
            {
                var row = list[hi];
                int height = row.Y + row.Height;
                if (y < height)
                {
                    if (draggedSet == null || !draggedSet.Contains(row.Index))
                        return row.Index;
                }
                // This is the number of index slots in the gap between this row and the next
                // visible stored row, or the virtual end.
                int nextIdx = (hi + 1 < list.Count ? list[hi + 1].Index : RowCount) - row.Index - 1;
                int step = (y - height) / _defaultRowHeight;
                if (step >= 0 && step < nextIdx)
                {
                    int candidate = row.Index + 1 + step;
                    if (draggedSet != null && draggedSet.Contains(candidate))
                        return -1;
                    return candidate;
                }
            }
            var last = list[^1];
            // Last row 10 at Y=300 with height 25 and y=380 gives 55/25+1=3, so index 13 before
            // the cap.
            int beyondRows = (y - (last.Y + last.Height)) / _defaultRowHeight + 1;
            int resultIdx = Math.Min(last.Index + beyondRows, RowCount - 1);
            if (draggedSet != null && draggedSet.Contains(resultIdx))
                return -1;
            return resultIdx;
        }
        /// <summary>
        /// Walks back from the last virtual index only while that index holds a hidden stored row.
        /// An uninstantiated index stops the loop at once, so a sparse grid usually returns
        /// RowCount-1.
        /// </summary>
        private int GetLastVisibleRow()
        {
            int i = RowCount - 1;
            while (i >= 0 &&
                _instantiatedRows.TryGetValue(i, out var row) && !row.IsVisible())
                i--;
            return Math.Max(i, 0); // never negative
        }

        public bool IsColumnDefined(int columnIndex) => _instantiatedColumns.ContainsKey(columnIndex);

        public bool IsRowDefined(int rowIndex) => _instantiatedRows.ContainsKey(rowIndex);


        /// <summary>
        /// Position of the stored row in the key-sorted Rows snapshot. Keys {0,3,9} put row 9 at 2.
        /// An unstored index throws KeyNotFoundException.
        /// </summary>
        public int GetRowArrayIndex(int row) => Rows.IndexOf(_instantiatedRows[row]);

        public int GetColumnArrayIndex(int column) => Columns.IndexOf(_instantiatedColumns[column]);

        /// <summary>
        /// Hit-tests the viewport's bottom edge with clamping, so it always yields an index. The
        /// returned row may be a temporary, unstored one from GetRow.
        /// </summary>
        public GridRow GetLastVisibleRow(Rectangle viewBounds)
        {
            int index = GetRowIndexAt(viewBounds.Bottom);
            return GetRow(index);
        }

        public GridColumn GetLastVisibleColumn(Rectangle viewBounds)
        {
            // Hit-tests the right edge with no scroll offset, so viewBounds must already be in
            // content coordinates.
            int index = GetColumnIndexAt(viewBounds.Right, 0, 0, 0);
            return GetColumn(index);
        }
    }
}
