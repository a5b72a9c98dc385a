/*
 * Shape for an ArchDevice; its three constructors only forward to ConcreteArchElement, so every
 * drawing and layout rule comes from that base.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchDevice.
/// </summary>
[Serializable]
public class ConcreteArchDevice : ConcreteArchElement<ArchDevice>
{
    protected ConcreteArchDevice()
    {
    }

    public ConcreteArchDevice(ArchDevice item) : base(item)
    {
    }

    public ConcreteArchDevice(ArchDevice item, RectangleF bounds) : base(item, bounds)
    {
    }
}
