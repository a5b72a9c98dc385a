/*
 * Describes the data model behind the fast grid: ordered columns and rows, cells addressed by
 * index, column name or column object, fixed leading rows and columns, default sizes, zoom and
 * merged cell spans. It raises events when layout or data changes and when rows are added
 * automatically. It also answers geometry queries, turning pixel positions into row and column
 * indexes and indexes into cell bounds. It reports which rows and columns are visible, taking
 * columns or rows that are being dragged into account.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GarreTix.Controls.FastGrid;

public interface IGridData
{
    event EventHandler? LayoutChanged;
    event EventHandler? DataChanged;
    event EventHandler? RowsAutoAdded;
    
    List<GridColumn> Columns { get; }
    List<GridRow> Rows { get; }
    
    int ColumnCount { get; }
    int RowCount { get; }
    
    int FixedRows { get; set; }
    int FixedColumns { get; set; }

    int DefaultRowHeight { get; set; }
    int DefaultColumnWidth { get; set; }

    Dictionary<long, CellMergeInfo> MergedCells { get; }
    
    float Zoom { get; set; }

    /// <summary>
    /// All cell lookups return a nullable cell, so callers must handle the case where no cell comes
    /// back.
    /// </summary>
    GridCell? GetCell(int column, int row);
    GridCell? GetCell(GridColumn column, int row);
    GridCell? GetCell(string columnName, int row);
    GridColumn? GetColumn(int index);
    GridColumn? GetColumn(string columnName);
    
    GridCell? SetCell(int column, int row, object? value);
    GridCell? SetCell(string columnName, int row, object? value);
    GridCell? SetCell(GridColumn column, int row, object? value);
    /// <summary>
    /// The row height is optional; passing null leaves the height to the implementation.
    /// </summary>
    void SetCells(int row, object?[]? values, int? rowHeight = null);
    GridRow AddRow();
    GridRow AddRow(GridRow row);
    void RemoveRow(GridRow row);
    void ClearRows();
    void ClearNonFixedRows();
    void AddColumn(GridColumn column);
    void RemoveColumn(GridColumn column);
    void ClearColumns();
    int GetRowIndexAt(int y, bool adjustEnd = true);
    /// <summary>
    /// Row hit testing needs only y. Column hit testing also takes the horizontal scroll offset,
    /// the row, and a level offset width.
    /// </summary>
    int GetColumnIndexAt(int x, int scrollOffsetX, int rowIndex, int levelOffsetWidth, bool adjustEnd = true);
    void UpdateLayout();
    void UpdateColumnLayout();
    void UpdateColumnLayout(int startFrom, int offsetX);
    void UpdateRow(int rowIndex, GridRow gridRow);
    void OrderByColumn(int index);
    void OrderByColumnDescending(int index);
    Rectangle GetCellBounds(int columnIndex, int rowIndex);
    void InsertRow(int index, GridRow row);
    void InsertColumn(int index, GridColumn column);
    void MoveColumn(GridColumn column, int newPosition);
    void MoveRow(GridRow row, int newPosition);
    void NotifyDataChange();
    List<GridRow> GetTreeChildrenOf(GridRow parentRow);
    GridCell? TryGetCell(int columnIndex, int rowIndex);
    bool IsCellDefined(int columnIndex, int rowIndex);
    bool HasColumn(string name);
    void MergeCells(int fromColumn, int fromRow, int columns, int rows);
    int GetVisibleRowsCount();
    int GetVisibleColumnsCount();
    int GetRowIndex(GridRow gridRow);
    GridRow GetRow(int r);
    /// <summary>
    /// These visibility queries take the dragged column or rows and their starting positions as
    /// extra input.
    /// </summary>
    int GetFirstVisibleColumnIndex(int x, GridColumn draggedColumn, int startDraggedColumnPosition);
    int GetLastVisibleColumnIndex(int firstColumnIndex, int right, GridColumn draggedColumn, int startDraggedColumnPosition);
    int GetFirstVisibleRowIndex(int y, List<GridRow> draggedRows, List<int> startDraggedRowPositions);
    bool IsColumnDefined(int columnIndex);
    bool IsRowDefined(int rowIndex);
    /// <summary>
    /// A displayed row or column index and its array index are separate values; these methods
    /// convert one to the other.
    /// </summary>
    int GetRowArrayIndex(int row);
    int GetColumnArrayIndex(int i);
    bool IsCellEditable(int currentColumnIndex, int currentRowIndex);
    GridRow? GetLastVisibleRow(Rectangle clientRectangle);
    GridColumn? GetLastVisibleColumn(Rectangle viewRect);
}
