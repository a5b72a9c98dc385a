/*
 * Shape for an ArchLocation; its three constructors only forward to ConcreteArchElement, so every
 * drawing and layout rule comes from that base.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchLocation.
/// </summary>
[Serializable]
public class ConcreteArchLocation : ConcreteArchElement<ArchLocation>
{
    protected ConcreteArchLocation()
    {
    }

    public ConcreteArchLocation(ArchLocation item) : base(item)
    {
    }

    public ConcreteArchLocation(ArchLocation item, RectangleF bounds) : base(item, bounds)
    {
    }
}
