/*
 * Shape for an ArchActor; its three constructors only forward to ConcreteArchElement, so every
 * drawing and layout rule comes from that base.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchActor.
/// </summary>
[Serializable]
public class ConcreteArchActor : ConcreteArchElement<ArchActor>
{
    protected ConcreteArchActor()
    {
    }

    public ConcreteArchActor(ArchActor item) : base(item)
    {
    }

    public ConcreteArchActor(ArchActor item, RectangleF bounds) : base(item, bounds)
    {
    }
}
