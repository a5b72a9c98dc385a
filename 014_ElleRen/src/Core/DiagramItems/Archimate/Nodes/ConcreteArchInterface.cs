/*
 * Shape for an ArchInterface; its three constructors only forward to ConcreteArchElement, so every
 * drawing and layout rule comes from that base.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchInterface.
/// </summary>
[Serializable]
public class ConcreteArchInterface : ConcreteArchElement<ArchInterface>
{
    protected ConcreteArchInterface()
    {
    }

    public ConcreteArchInterface(ArchInterface item) : base(item)
    {
    }

    public ConcreteArchInterface(ArchInterface item, RectangleF bounds) : base(item, bounds)
    {
    }
}
