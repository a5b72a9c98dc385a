/*
 * Shape for an ArchGrouping; its three constructors only forward to ConcreteArchElement, so every
 * drawing and layout rule comes from that base.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchGrouping.
/// </summary>
[Serializable]
public class ConcreteArchGrouping : ConcreteArchElement<ArchGrouping>
{
    protected ConcreteArchGrouping()
    {
    }

    public ConcreteArchGrouping(ArchGrouping item) : base(item)
    {
    }

    public ConcreteArchGrouping(ArchGrouping item, RectangleF bounds) : base(item, bounds)
    {
    }
}
