using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.Flowchart;

/// <summary>
/// Flowchart shape of a Preparation, drawn as a hexagon with its name inside.
/// </summary>
[Serializable]
public class ConcretePreparation : ConcreteShapedEntity<Preparation>
{
    protected ConcretePreparation()
    {
    }

    public ConcretePreparation(Preparation item) : base(item)
    {
    }

    public ConcretePreparation(Preparation item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 120, 60);
    }

    /// <summary>
    /// Drawn as a hexagon.
    /// </summary>
    protected override GraphicsPath GetShapePath(RectangleF bounds)
    {
        return DrawingUtils.PolygonToPath(ShapeLibrary.GetHorizontalHexagonShapePoints(bounds));
    }
}
