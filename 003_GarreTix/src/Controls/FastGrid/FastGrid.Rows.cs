using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarreTix.Localization;

namespace GarreTix.Controls.FastGrid;

/// <summary>
/// What the program's grid users call on FastGrid: columns and rows added, inserted, updated,
/// removed and moved, and the settings their designers set.
/// </summary>
public partial class FastGrid
{
    public event EventHandler CurrentRowChanged;
    public event CellEventHandler BeforeEditing;
    public event GridButtonEventHandler ButtonClicked;
    public event RowsMovedEventHandler BeforeRowsMoved;
    public event ColumnMovedEventHandler ColumnMoved;
    public event ColumnMovedEventHandler BeforeColumnMoved;
    public event ColumnResizedEventHandler ColumnResized;
    public event RowsAddedEventHandler ParsedRowsAdded;

    public EditStyle EditStyle { get; set; } = EditStyle.OnDoubleClick;
    public EditStyle FixedCellEditStyle { get; set; } = EditStyle.Disabled;
    public SelectionStyle SelectionStyle { get; set; } = SelectionStyle.SingleRow;
    public bool AllowAddNewRow { get; set; }
    public bool AllowDeleteRow { get; set; }
    public bool AllowRowDrag { get; set; }
    public bool AllowColumnDrag { get; set; }
    public bool AllowPasteRows { get; set; }
    public bool ColumnAutoSize { get; set; }
    public bool ExtendLastColumn { get; set; }
    public bool VerticalTextInColumns { get; set; }
    public bool OffsetOnlyTreeColumn { get; set; }
    public bool CheckOnlyOnExactClick { get; set; }
    public int OffsetX { get; set; }
    public int OffsetY { get; set; }
    public Color EvenRowColor { get; set; } = Color.Empty;
    public Color ColumnLineColor { get => GridLineColor; set => GridLineColor = value; }
    public Color FixedColumnLineColor { get; set; } = SystemColors.ControlDark;
    public Color BorderColor { get; set; } = SystemColors.ControlDark;
    public Color SymbolColor { get; set; } = SystemColors.ControlText;
    public Color IconColor { get; set; } = SystemColors.ControlText;
    public Color ArrowColor { get; set; } = SystemColors.ControlText;
    public Color SelectedArrowColor { get; set; } = SystemColors.HighlightText;
    public Color NodeButtonBorderColor { get; set; } = SystemColors.ControlDark;
    public Color NodeButtonBackgroundColor { get; set; } = SystemColors.Window;
    public SpecializedLocalizer Localizer { get; set; }

    public int AutoScrollAreaSize
    {
        get => autoScrollAreaSize;
        set => autoScrollAreaSize = value;
    }

    public int DefaultRowHeight
    {
        get => data.DefaultRowHeight;
        set => data.DefaultRowHeight = value;
    }

    public float Zoom
    {
        get => data.Zoom;
        set => data.Zoom = value;
    }

    public GridColumn CurrentColumn => currentColumnIndex >= 0 ? data.GetColumn(currentColumnIndex) : null;

    /// <summary>The index of the first row below the fixed rows.</summary>
    public int FirstRow => data.FixedRows;

    /// <summary>Adds the column after the last one, unless it already names its index.</summary>
    public GridColumn AddColumn(GridColumn column)
    {
        if (column.Index < 0)
            column.Index = data.Columns.Count == 0 ? 0 : data.Columns.Max(c => c.Index) + 1;
        data.AddColumn(column);
        data.UpdateLayout();
        Invalidate();
        return column;
    }

    public GridColumn AddColumn(string name, string header) => AddColumn(new GridColumn(data, name, header, false));

    public GridColumn AddColumn(string name, string header, int width) => AddColumn(new GridColumn(data, name, header, width) { IsEditable = false });

    public GridColumn AddColumn(string name, string header, bool isEditable) => AddColumn(new GridColumn(data, name, header, isEditable));

    /// <summary>An editable column whose values are of the type given.</summary>
    public GridColumn AddColumn(string name, string header, Type type) => AddColumn(new GridColumn(data, name, header) { Type = type });

    public GridColumn AddEditableColumn(string name, string header, int width) => AddColumn(new GridColumn(data, name, header, width));

    public GridColumn InsertColumn(int index, string name, string header, int width, bool isEditable)
    {
        var column = new GridColumn(data, name, header, width) { IsEditable = isEditable };
        InsertColumn(index, column);
        return column;
    }

    public void InsertColumn(int index, GridColumn column)
    {
        data.InsertColumn(index, column);
        data.UpdateLayout();
        Invalidate();
    }

    /// <summary>
    /// Removes every column, the fixed ones too: the grids add their own first, fixed column again
    /// (the data's ClearColumns creates placeholders of the fixed columns, removed here).
    /// </summary>
    public void ClearColumns()
    {
        data.ClearColumns();
        foreach (var column in data.Columns)
            data.RemoveColumn(column);
        Invalidate();
    }

    /// <summary>Removes every row and column, the header row too, which the grids add again with AddRow(false).</summary>
    public void Clear()
    {
        ClearRows();
        ClearColumns();
        foreach (var row in data.Rows)
            data.RemoveRow(row);
    }

    /// <summary>Adds an empty row; with select it becomes the current, selected row.</summary>
    public GridRow AddRow(bool select) => AddRow(new GridRow(data) { BasicHeight = data.DefaultRowHeight }, select);

    /// <summary>
    /// Stores the row after the last one; on a grid without rows (after Clear) it is row 0, the
    /// header row that the grids add first (the data itself would leave row 0 out).
    /// </summary>
    private void AppendRow(GridRow row)
    {
        if (data.Rows.Count == 0)
            data.InsertRow(0, row);
        else
            data.AddRow(row);
    }

    public GridRow AddRow(params object[] values) => AddRow(values, null);

    /// <summary>Adds a row for each non-empty line of the text, its values split by separator.</summary>
    public void AppendCsvRows(string text, string separator)
    {
        if (string.IsNullOrEmpty(text))
            return;
        var added = text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries)
            .Select(line => AddRow(line.Split(new[] { separator }, StringSplitOptions.None).Select(v => (object)v.Trim()).ToArray()))
            .ToList();
        ParsedRowsAdded?.Invoke(this, new RowsAddedEventArgs(added));
    }

    /// <summary>Adds a row with the values in column order and the tag.</summary>
    public GridRow AddRow(object[] values, object tag = null)
    {
        var row = new GridRow(data) { BasicHeight = data.DefaultRowHeight };
        AppendRow(row);
        row.Tag = tag;
        if (values != null)
            data.SetCells(row.Index, values);
        data.UpdateLayout();
        UpdateScrollBars();
        Invalidate();
        return row;
    }

    /// <summary>Adds a row built beforehand (its values and tag set); with select it becomes the current, selected row.</summary>
    public GridRow AddRow(GridRow row, bool select)
    {
        AppendRow(row);
        data.UpdateLayout();
        UpdateScrollBars();
        if (select)
            SetCurrentCell(row.Index, Math.Max(0, data.FixedColumns), false);
        Invalidate();
        return row;
    }

    /// <summary>
    /// Adds a row whose values BeforeNewRowAdded handlers supply, unless one cancels; NewRowAdded
    /// follows.
    /// </summary>
    public GridRow AddNewRow()
    {
        var args = new NewRowEventArgs(new object[0]);
        BeforeNewRowAdded?.Invoke(this, args);
        if (args.Cancel)
            return null;
        var row = AddRow(args.Values);
        row.IsNewRow = true;
        OnNewRowAdded(EventArgs.Empty);
        return row;
    }

    /// <summary>Adds a row and opens the editor on its first editable column.</summary>
    public GridRow AddRowAndEdit(object[] values = null, object tag = null)
    {
        var row = values == null && tag == null ? AddNewRow() : AddRow(values, tag);
        if (row == null)
            return null;
        var column = data.Columns.FirstOrDefault(c => c.Visible && c.IsEditable && c.Index >= data.FixedColumns);
        if (column != null)
        {
            SetCurrentCell(row.Index, column.Index, false);
            BeginEditing(EditSource.NewRow);
        }
        return row;
    }

    public void InsertRow(int index, GridRow row)
    {
        data.InsertRow(index, row);
        data.UpdateLayout();
        Invalidate();
    }

    public GridRow InsertRow(int index, object[] values)
    {
        var row = new GridRow(data);
        data.InsertRow(index, row);
        data.SetCells(row.Index, values);
        data.UpdateLayout();
        Invalidate();
        return row;
    }

    public void UpdateRow(int rowIndex, GridRow row)
    {
        data.UpdateRow(rowIndex, row);
        Invalidate();
    }

    public void RemoveRow(GridRow row)
    {
        if (row == null)
            return;
        if (editing)
            CancelEditing();
        data.RemoveRow(row);
        data.UpdateLayout();
        if (currentRowIndex >= data.Rows.Count)
            currentRowIndex = data.Rows.Count - 1;
        Invalidate();
        RowDeleted?.Invoke(this, new RowEventArgs(row));
    }

    public void RemoveSelectedRows()
    {
        foreach (var row in SelectedRows.Where(r => !r.IsFixed()))
            RemoveRow(row);
        OnSelectionChanged(EventArgs.Empty);
    }

    public void ClearRows()
    {
        data.ClearRows();
        currentRowIndex = -1;
        Invalidate();
    }

    public void ClearNonFixedRows()
    {
        data.ClearNonFixedRows();
        currentRowIndex = -1;
        Invalidate();
    }

    public void ClearSelection()
    {
        foreach (var row in data.Rows)
            row.IsSelected = false;
        selectionStartRow = selectionStartColumn = selectionEndRow = selectionEndColumn = -1;
        Invalidate();
        OnSelectionChanged(EventArgs.Empty);
    }

    public void MoveUpSelectedRows() => MoveSelectedRows(-1);

    public void MoveDownSelectedRows() => MoveSelectedRows(1);

    /// <summary>
    /// Moves each selected row one place, within the non-fixed rows; BeforeRowMoved handlers may
    /// cancel a move, RowMoved follows each one.
    /// </summary>
    private void MoveSelectedRows(int step)
    {
        var rows = SelectedRows.Where(r => !r.IsFixed()).OrderBy(r => step * -r.Index).ToList();
        foreach (var row in rows)
        {
            int oldIndex = row.Index, newIndex = oldIndex + step;
            if (newIndex < data.FixedRows || newIndex >= data.Rows.Count)
                return;
            var args = new RowMovedEventArgs(row, oldIndex, newIndex);
            BeforeRowMoved?.Invoke(this, args);
            if (args.Cancel)
                return;
            data.MoveRow(row, newIndex);
            if (currentRowIndex == oldIndex)
                currentRowIndex = newIndex;
            RowMoved?.Invoke(this, new RowMovedEventArgs(row, oldIndex, newIndex));
        }
        data.UpdateLayout();
        Invalidate();
    }

    public void ExpandAll()
    {
        foreach (var row in data.Rows.Where(r => r.TreeData != null))
            row.TreeData.IsCollapsed = false;
        foreach (var row in data.Rows.Where(r => r.TreeData != null))
            row.TreeData.UpdateVisibility();
        data.UpdateLayout();
        Invalidate();
    }

    public void CollapseAll()
    {
        foreach (var row in data.Rows.Where(r => r.TreeData != null))
            row.TreeData.IsCollapsed = true;
        foreach (var row in data.Rows.Where(r => r.TreeData != null))
            row.TreeData.UpdateVisibility();
        data.UpdateLayout();
        Invalidate();
    }

    /// <summary>Sets a column's width to its widest header or value text.</summary>
    public void AutoSizeColumn(int columnIndex)
    {
        var column = data.GetColumn(columnIndex);
        if (column == null || !column.IsResizable)
            return;
        using var g = CreateGraphics();
        float widest = g.MeasureString(column.Header ?? "", headerFont).Width;
        foreach (var row in data.Rows.Where(r => r.IsVisible()))
            widest = Math.Max(widest, g.MeasureString(data.TryGetCell(columnIndex, row.Index)?.GetValueString() ?? "", GetFont(column, row)).Width);
        column.BasicWidth = (int)Math.Ceiling(widest / Math.Max(0.01f, data.Zoom)) + 8;
        if (column.MaximumWidth > 0)
            column.BasicWidth = Math.Min(column.BasicWidth, column.MaximumWidth);
        column.BasicWidth = Math.Max(column.BasicWidth, column.MinimumWidth);
        OnColumnResized(new ColumnEventArgs(column));
    }

    protected virtual void OnColumnResized(ColumnEventArgs e) => ColumnResized?.Invoke(this, e);

    protected virtual void OnColumnMoved(ColumnMovedEventArgs e) => ColumnMoved?.Invoke(this, e);

    /// <summary>Called after the rows are ordered by a column.</summary>
    protected virtual void OnColumnOrdered(ColumnEventArgs e)
    {
    }

    /// <summary>Sizes every visible column but the first skipFirst and the last skipLast ones.</summary>
    public void AutoSizeColumns(int skipFirst = 0, int skipLast = 0)
    {
        var columns = data.Columns.Where(c => c.Visible).ToList();
        for (int i = skipFirst; i < columns.Count - skipLast; i++)
            AutoSizeColumn(columns[i].Index);
        data.UpdateLayout();
        UpdateScrollBars();
        Invalidate();
    }
}
