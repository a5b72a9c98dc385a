using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.Jsd;

/// <summary>
/// Diagram shape of a JSD data stream between processes, drawn as a circle with its name inside.
/// </summary>
[Serializable]
public class ConcreteDataStream : ConcreteShapedEntity<DataStream>
{
    protected ConcreteDataStream()
    {
    }

    public ConcreteDataStream(DataStream item) : base(item)
    {
    }

    public ConcreteDataStream(DataStream item, RectangleF bounds) : base(item, bounds)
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
