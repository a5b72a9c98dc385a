using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.Drawing;

/// <summary>
/// Drawing shape: a trapezium sloped by Slope, with the model's text inside.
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

    protected override GraphicsPath GetElementOutlinePath()
    {
        return GetGraphicsPath();
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        var style = param.GetStyle(Style);
        RectangleF bounds = Bounds;
        using GraphicsPath path = GetGraphicsPath();
        drawer.DrawPathShadow(style, path, bounds);
        drawer.DrawPathBackground(style, path, bounds);
        drawer.DrawPathBorder(style, path, bounds);
        DrawText(drawer);
    }
}
