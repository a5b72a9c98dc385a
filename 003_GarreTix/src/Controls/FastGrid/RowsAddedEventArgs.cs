using System;
using System.Collections.Generic;

namespace GarreTix.Controls.FastGrid;

/// <summary>Rows that were added at once, such as pasted rows.</summary>
public class RowsAddedEventArgs : EventArgs
{
    public List<GridRow> Rows { get; }

    public RowsAddedEventArgs(List<GridRow> rows)
    {
        Rows = rows;
    }
}
