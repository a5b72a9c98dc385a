/*
 * Shape for an ArchMaterial; its three constructors only forward to ConcreteArchElement, so every
 * drawing and layout rule comes from that base.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchMaterial.
/// </summary>
[Serializable]
public class ConcreteArchMaterial : ConcreteArchElement<ArchMaterial>
{
    protected ConcreteArchMaterial()
    {
    }

    public ConcreteArchMaterial(ArchMaterial item) : base(item)
    {
    }

    public ConcreteArchMaterial(ArchMaterial item, RectangleF bounds) : base(item, bounds)
    {
    }
}
