using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.Flowchart;

/// <summary>
/// Flowchart shape of a Data, drawn as a parallelogram with its name inside.
/// </summary>
[Serializable]
public class ConcreteData : ConcreteShapedEntity<Data>
{
    protected ConcreteData()
    {
    }

    public ConcreteData(Data item) : base(item)
    {
    }

    public ConcreteData(Data item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 120, 60);
    }

    /// <summary>
    /// Drawn as a parallelogram.
    /// </summary>
    protected override GraphicsPath GetShapePath(RectangleF bounds)
    {
        return DrawingUtils.PolygonToPath(ShapeLibrary.GetParallelogramPoints(bounds));
    }
}
