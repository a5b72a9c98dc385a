using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.Flowchart;

/// <summary>
/// Flowchart shape of a Sort, drawn as a diamond with its name inside.
/// </summary>
[Serializable]
public class ConcreteSort : ConcreteShapedEntity<Sort>
{
    protected ConcreteSort()
    {
    }

    public ConcreteSort(Sort item) : base(item)
    {
    }

    public ConcreteSort(Sort item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 80, 80);
    }

    /// <summary>
    /// Drawn as a diamond.
    /// </summary>
    protected override GraphicsPath GetShapePath(RectangleF bounds)
    {
        return ShapeLibrary.GetDiamondShape(bounds);
    }
}
