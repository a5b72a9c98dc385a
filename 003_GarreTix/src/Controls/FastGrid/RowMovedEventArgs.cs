using System;

namespace GarreTix.Controls.FastGrid;

/// <summary>A row moved from OldIndex to NewIndex; before the move, handlers may set Cancel.</summary>
public class RowMovedEventArgs : EventArgs
{
    public GridRow Row { get; }
    public int OldIndex { get; }
    public int NewIndex { get; }
    public int RowIndex => Row?.Index ?? OldIndex;
    public int ColumnIndex { get; }
    public bool Cancel { get; set; }

    public RowMovedEventArgs(GridRow row, int oldIndex, int newIndex, int columnIndex = -1)
    {
        Row = row;
        OldIndex = oldIndex;
        NewIndex = newIndex;
        ColumnIndex = columnIndex;
    }
}
