using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.Flowchart;

/// <summary>
/// Flowchart shape of a Extract, drawn as a triangle pointing up with its name inside.
/// </summary>
[Serializable]
public class ConcreteExtract : ConcreteShapedEntity<Extract>
{
    protected ConcreteExtract()
    {
    }

    public ConcreteExtract(Extract item) : base(item)
    {
    }

    public ConcreteExtract(Extract item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 80, 70);
    }

    /// <summary>
    /// Drawn as a triangle pointing up.
    /// </summary>
    protected override GraphicsPath GetShapePath(RectangleF bounds)
    {
        return DrawingUtils.PolygonToPath(ShapeLibrary.GetUpTriangleShapePoints(bounds));
    }
}
