using System;

namespace GarreTix.Controls.FastGrid;

/// <summary>A row that was deleted or resized.</summary>
public class RowEventArgs : EventArgs
{
    public GridRow Row { get; }

    public RowEventArgs(GridRow row)
    {
        Row = row;
    }
}
