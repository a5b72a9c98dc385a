/*
 * Shape for an ArchFacility; its three constructors only forward to ConcreteArchElement, so every
 * drawing and layout rule comes from that base.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchFacility.
/// </summary>
[Serializable]
public class ConcreteArchFacility : ConcreteArchElement<ArchFacility>
{
    protected ConcreteArchFacility()
    {
    }

    public ConcreteArchFacility(ArchFacility item) : base(item)
    {
    }

    public ConcreteArchFacility(ArchFacility item, RectangleF bounds) : base(item, bounds)
    {
    }
}
