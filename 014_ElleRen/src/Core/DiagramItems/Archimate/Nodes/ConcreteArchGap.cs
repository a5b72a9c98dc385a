/*
 * Shape for an ArchGap; its three constructors only forward to ConcreteArchElement, so every
 * drawing and layout rule comes from that base.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchGap.
/// </summary>
[Serializable]
public class ConcreteArchGap : ConcreteArchElement<ArchGap>
{
    protected ConcreteArchGap()
    {
    }

    public ConcreteArchGap(ArchGap item) : base(item)
    {
    }

    public ConcreteArchGap(ArchGap item, RectangleF bounds) : base(item, bounds)
    {
    }
}
