using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.Drawing;

/// <summary>
/// Drawing shape: a trapezium sloped by Slope, with the model's text inside (drawn by DrawingItem).
/// </summary>
[Serializable]
public class ConcreteTrapezium : DrawingItem<Trapezium>
{
    protected ConcreteTrapezium()
    {
    }

    public ConcreteTrapezium(Trapezium item) : base(item)
    {
    }

    public ConcreteTrapezium(Trapezium item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override GraphicsPath GetGraphicsPath()
    {
        return DrawingUtils.PolygonToPath(ShapeLibrary.GetTrapeziumPoints(Bounds, ModelElement.Slope));
    }
}
