using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.Jsd;

/// <summary>
/// Diagram shape of a JSD state vector, through which a process reads another's state, drawn as a diamond with its name inside.
/// </summary>
[Serializable]
public class ConcreteStateVector : ConcreteShapedEntity<StateVector>
{
    protected ConcreteStateVector()
    {
    }

    public ConcreteStateVector(StateVector item) : base(item)
    {
    }

    public ConcreteStateVector(StateVector item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 60, 60);
    }

    /// <summary>
    /// Drawn as a diamond.
    /// </summary>
    protected override GraphicsPath GetShapePath(RectangleF bounds)
    {
        return ShapeLibrary.GetDiamondShape(bounds);
    }
}
