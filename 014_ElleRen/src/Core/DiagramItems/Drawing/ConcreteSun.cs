using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.Drawing;

/// <summary>
/// Drawing shape: a sun with its rays, with the model's text inside.
/// </summary>
[Serializable]
public class ConcreteSun : DrawingItem<Sun>
{
    protected ConcreteSun()
    {
    }

    public ConcreteSun(Sun item) : base(item)
    {
    }

    public ConcreteSun(Sun item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override GraphicsPath GetGraphicsPath()
    {
        return ShapeLibrary.GetSunPath(Bounds, ModelElement.Repetitions, ModelElement.SunSize, ModelElement.RayOffset);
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
