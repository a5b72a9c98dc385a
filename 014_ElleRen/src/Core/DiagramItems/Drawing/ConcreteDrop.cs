using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.Drawing;

/// <summary>
/// Drawing shape: a drop, its tip as long as Length, with the model's text inside.
/// </summary>
[Serializable]
public class ConcreteDrop : DrawingItem<Drop>
{
    protected ConcreteDrop()
    {
    }

    public ConcreteDrop(Drop item) : base(item)
    {
    }

    public ConcreteDrop(Drop item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override GraphicsPath GetGraphicsPath()
    {
        return ShapeLibrary.GetDropPath(Bounds, ModelElement.Length);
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
