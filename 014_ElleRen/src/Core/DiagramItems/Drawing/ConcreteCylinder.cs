using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.Drawing;

/// <summary>
/// Drawing shape: a cylinder, with the model's text inside.
/// </summary>
[Serializable]
public class ConcreteCylinder : DrawingItem<Cylinder>
{
    protected ConcreteCylinder()
    {
    }

    public ConcreteCylinder(Cylinder item) : base(item)
    {
    }

    public ConcreteCylinder(Cylinder item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override GraphicsPath GetGraphicsPath()
    {
        return ShapeLibrary.GetCylinderPaths(Bounds).OutlinePath;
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
