using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.FaultTreeAnalysis;

/// <summary>
/// Fault-tree priority AND gate: its output occurs when its inputs occur in order; drawn as an AND gate (flat bottom, round top) with its name inside.
/// </summary>
[Serializable]
public class ConcretePriorityAndGate : ConcreteShapedEntity<PriorityAndGate>
{
    protected ConcretePriorityAndGate()
    {
    }

    public ConcretePriorityAndGate(PriorityAndGate item) : base(item)
    {
    }

    public ConcretePriorityAndGate(PriorityAndGate item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 60, 60);
    }

    protected override GraphicsPath GetShapePath(RectangleF bounds)
    {
        return ShapeLibrary.GetVerticalHalfCylinderPath(bounds);
    }
}
