using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.Flowchart;

/// <summary>
/// Flowchart shape of a Display, drawn as a display shape with its name inside.
/// </summary>
[Serializable]
public class ConcreteDisplay : ConcreteShapedEntity<Display>
{
    protected ConcreteDisplay()
    {
    }

    public ConcreteDisplay(Display item) : base(item)
    {
    }

    public ConcreteDisplay(Display item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 120, 60);
    }

    /// <summary>
    /// Drawn as a display shape.
    /// </summary>
    protected override GraphicsPath GetShapePath(RectangleF bounds)
    {
        return ShapeLibrary.GetFlowchartDisplayShape(bounds);
    }
}
