using System;

namespace GarreTix.Controls.FastGrid;

/// <summary>Raised before a new row is added; handlers fill Values with the row's cells, in column order.</summary>
public class NewRowEventArgs : EventArgs
{
    public object[] Values { get; set; }
    public bool Cancel { get; set; }

    public NewRowEventArgs(object[] values)
    {
        Values = values;
    }
}
