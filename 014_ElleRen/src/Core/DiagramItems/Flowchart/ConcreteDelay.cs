using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.Flowchart;

/// <summary>
/// Flowchart shape of a Delay, drawn as a D shape with its name inside.
/// </summary>
[Serializable]
public class ConcreteDelay : ConcreteShapedEntity<Delay>
{
    protected ConcreteDelay()
    {
    }

    public ConcreteDelay(Delay item) : base(item)
    {
    }

    public ConcreteDelay(Delay item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 100, 60);
    }

    /// <summary>
    /// Drawn as a D shape.
    /// </summary>
    protected override GraphicsPath GetShapePath(RectangleF bounds)
    {
        return ShapeLibrary.GetHorizontalHalfCylinderPath(bounds);
    }
}
