/*
 * Diagram item for an undeveloped fault-tree event, drawn as a diamond that ShapeLibrary fits to
 * the given bounds, with a default size of 70 by 50 for a new item.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.FaultTreeAnalysis;

/// <summary>
/// Fault-tree undeveloped event, not analysed further; drawn as a diamond with its name inside.
/// </summary>
[Serializable]
public class ConcreteUndevelopedEvent : ConcreteShapedEntity<UndevelopedEvent>
{
    protected ConcreteUndevelopedEvent()
    {
    }

    public ConcreteUndevelopedEvent(UndevelopedEvent item) : base(item)
    {
    }

    public ConcreteUndevelopedEvent(UndevelopedEvent item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        // Wider than tall, so the default diamond is flattened; the rectangle starts at the
        // origin, and only its size matters as a default.
        return new RectangleF(0, 0, 70, 50);
    }

    protected override GraphicsPath GetShapePath(RectangleF bounds)
    {
        return ShapeLibrary.GetDiamondShape(bounds);
    }
}
