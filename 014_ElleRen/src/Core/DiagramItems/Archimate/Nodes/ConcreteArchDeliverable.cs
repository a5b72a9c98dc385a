/*
 * Shape for an ArchDeliverable; its three constructors only forward to ConcreteArchElement, so
 * every drawing and layout rule comes from that base class.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchDeliverable.
/// </summary>
[Serializable]
public class ConcreteArchDeliverable : ConcreteArchElement<ArchDeliverable>
{
    protected ConcreteArchDeliverable()
    {
    }

    public ConcreteArchDeliverable(ArchDeliverable item) : base(item)
    {
    }

    public ConcreteArchDeliverable(ArchDeliverable item, RectangleF bounds) : base(item, bounds)
    {
    }
}
