/*
 * Shape for an ArchDriver; its three constructors only forward to ConcreteArchElement, so every
 * drawing and layout rule comes from that base.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchDriver.
/// </summary>
[Serializable]
public class ConcreteArchDriver : ConcreteArchElement<ArchDriver>
{
    protected ConcreteArchDriver()
    {
    }

    public ConcreteArchDriver(ArchDriver item) : base(item)
    {
    }

    public ConcreteArchDriver(ArchDriver item, RectangleF bounds) : base(item, bounds)
    {
    }
}
