using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.Drawing;

/// <summary>
/// Drawing shape: a frame as thick as Thickness, with the model's text inside.
/// </summary>
[Serializable]
public class ConcreteFrame : DrawingItem<Frame>
{
    protected ConcreteFrame()
    {
    }

    public ConcreteFrame(Frame item) : base(item)
    {
    }

    public ConcreteFrame(Frame item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override GraphicsPath GetGraphicsPath()
    {
        return ShapeLibrary.GetFramePath(Bounds, ModelElement.Thickness, 0);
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
