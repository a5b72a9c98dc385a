/*
 * Shape for an ArchCapability; its three constructors only forward to ConcreteArchElement, so
 * every drawing and layout rule comes from that base.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchCapability.
/// </summary>
[Serializable]
public class ConcreteArchCapability : ConcreteArchElement<ArchCapability>
{
    protected ConcreteArchCapability()
    {
    }

    public ConcreteArchCapability(ArchCapability item) : base(item)
    {
    }

    public ConcreteArchCapability(ArchCapability item, RectangleF bounds) : base(item, bounds)
    {
    }
}
