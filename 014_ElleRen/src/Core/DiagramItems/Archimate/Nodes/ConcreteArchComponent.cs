/*
 * Shape for an ArchComponent; its three constructors only forward to ConcreteArchElement, so every
 * drawing and layout rule comes from that base.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchComponent.
/// </summary>
[Serializable]
public class ConcreteArchComponent : ConcreteArchElement<ArchComponent>
{
    protected ConcreteArchComponent()
    {
    }

    public ConcreteArchComponent(ArchComponent item) : base(item)
    {
    }

    public ConcreteArchComponent(ArchComponent item, RectangleF bounds) : base(item, bounds)
    {
    }
}
