using System;
using System.Collections.Generic;

namespace GarreTix.Controls.FastGrid;

/// <summary>Asks for the drop-down items of a cell just before its editor opens; handlers set Items.</summary>
public class ItemsEventArgs : EventArgs
{
    public int RowIndex { get; }
    public int ColumnIndex { get; }
    public List<object> Items { get; set; }

    public ItemsEventArgs(int rowIndex, int columnIndex, List<object> items)
    {
        RowIndex = rowIndex;
        ColumnIndex = columnIndex;
        Items = items;
    }
}
