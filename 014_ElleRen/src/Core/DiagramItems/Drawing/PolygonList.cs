using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Drawing;

/// <summary>
/// The polygons of a polygon path. Version grows with every change, so a diagram element knows
/// when to map them again; changes between BeginUpdate and EndUpdate count as one.
/// </summary>
[Serializable]
public class PolygonList : Collection<PointF[]>
{
    private int updateDepth;

    public long Version { get; private set; }

    public void BeginUpdate()
    {
        updateDepth++;
    }

    public void EndUpdate()
    {
        if (updateDepth > 0 && --updateDepth == 0)
            Version++;
    }

    private void OnChanged()
    {
        if (updateDepth == 0)
            Version++;
    }

    protected override void InsertItem(int index, PointF[] item)
    {
        base.InsertItem(index, item);
        OnChanged();
    }

    protected override void SetItem(int index, PointF[] item)
    {
        base.SetItem(index, item);
        OnChanged();
    }

    protected override void RemoveItem(int index)
    {
        base.RemoveItem(index);
        OnChanged();
    }

    protected override void ClearItems()
    {
        base.ClearItems();
        OnChanged();
    }
}
