/*
 * Shape for an ArchEquipment; its three constructors only forward to ConcreteArchElement, so every
 * drawing and layout rule comes from that base.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchEquipment.
/// </summary>
[Serializable]
public class ConcreteArchEquipment : ConcreteArchElement<ArchEquipment>
{
    protected ConcreteArchEquipment()
    {
    }

    public ConcreteArchEquipment(ArchEquipment item) : base(item)
    {
    }

    public ConcreteArchEquipment(ArchEquipment item, RectangleF bounds) : base(item, bounds)
    {
    }
}
