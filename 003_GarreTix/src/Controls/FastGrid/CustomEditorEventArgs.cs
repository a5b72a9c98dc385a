using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarreTix.Controls.FastGrid;

/// <summary>
/// Raised before a cell's editor shows; a handler may put its own editor control in Editor, placed
/// at CellBounds, or set Handled.
/// </summary>
public class CustomEditorEventArgs : EventArgs
{
    public GridCell Cell { get; }
    public GridColumn Column { get; }
    public GridRow Row { get; }
    public int ColumnIndex { get; }
    public int RowIndex { get; }
    public Rectangle CellBounds { get; }
    public Control Editor { get; set; }
    public bool Handled { get; set; }

    public CustomEditorEventArgs(GridCell cell, GridColumn column, GridRow row, int columnIndex, int rowIndex, Rectangle cellBounds)
    {
        Cell = cell;
        Column = column;
        Row = row;
        ColumnIndex = columnIndex;
        RowIndex = rowIndex;
        CellBounds = cellBounds;
    }
}
