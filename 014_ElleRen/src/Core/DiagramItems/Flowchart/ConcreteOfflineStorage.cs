using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.Flowchart;

/// <summary>
/// Flowchart shape of a OfflineStorage, drawn as a triangle pointing down with its name inside.
/// </summary>
[Serializable]
public class ConcreteOfflineStorage : ConcreteShapedEntity<OfflineStorage>
{
    protected ConcreteOfflineStorage()
    {
    }

    public ConcreteOfflineStorage(OfflineStorage item) : base(item)
    {
    }

    public ConcreteOfflineStorage(OfflineStorage item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 80, 70);
    }

    /// <summary>
    /// Drawn as a triangle pointing down.
    /// </summary>
    protected override GraphicsPath GetShapePath(RectangleF bounds)
    {
        return DrawingUtils.PolygonToPath(ShapeLibrary.GetDownTriangleShapePoints(bounds));
    }
}
