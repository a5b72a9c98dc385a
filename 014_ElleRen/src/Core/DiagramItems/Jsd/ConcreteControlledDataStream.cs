using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.Jsd;

/// <summary>
/// Diagram shape of a JSD controlled data stream between processes, drawn as a circle with its name inside.
/// </summary>
[Serializable]
public class ConcreteControlledDataStream : ConcreteShapedEntity<ControlledDataStream>
{
    protected ConcreteControlledDataStream()
    {
    }

    public ConcreteControlledDataStream(ControlledDataStream item) : base(item)
    {
    }

    public ConcreteControlledDataStream(ControlledDataStream item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 60, 60);
    }

    /// <summary>
    /// Drawn as a circle.
    /// </summary>
    protected override GraphicsPath GetShapePath(RectangleF bounds)
    {
        return ShapeLibrary.GetEllipsePath(bounds);
    }
}
