using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.Drawing;

/// <summary>
/// Drawing shape: a cylinder, with the model's text inside (drawn by DrawingItem).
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
}
