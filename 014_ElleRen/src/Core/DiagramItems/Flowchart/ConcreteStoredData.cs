using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.Flowchart;

/// <summary>
/// Flowchart shape of a StoredData, drawn as a stored-data shape (curved sides) with its name inside.
/// </summary>
[Serializable]
public class ConcreteStoredData : ConcreteShapedEntity<StoredData>
{
    protected ConcreteStoredData()
    {
    }

    public ConcreteStoredData(StoredData item) : base(item)
    {
    }

    public ConcreteStoredData(StoredData item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 120, 60);
    }

    /// <summary>
    /// Drawn as a stored-data shape (curved sides).
    /// </summary>
    protected override GraphicsPath GetShapePath(RectangleF bounds)
    {
        return ShapeLibrary.GetHorizontalHalfCylinderReversePath(bounds);
    }
}
