using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.Flowchart;

/// <summary>
/// Flowchart shape of a Merge, drawn as a triangle pointing down with its name inside.
/// </summary>
[Serializable]
public class ConcreteMerge : ConcreteShapedEntity<Merge>
{
    protected ConcreteMerge()
    {
    }

    public ConcreteMerge(Merge item) : base(item)
    {
    }

    public ConcreteMerge(Merge item, RectangleF bounds) : base(item, bounds)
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
