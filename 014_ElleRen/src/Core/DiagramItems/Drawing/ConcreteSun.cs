using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.Drawing;

/// <summary>
/// Drawing shape: a sun with its rays, with the model's text inside (drawn by DrawingItem).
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
}
