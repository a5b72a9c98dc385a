/*
 * Shape for an ArchMeaning; its three constructors only forward to ConcreteArchElement, so every
 * drawing and layout rule comes from that base.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchMeaning.
/// </summary>
[Serializable]
public class ConcreteArchMeaning : ConcreteArchElement<ArchMeaning>
{
    protected ConcreteArchMeaning()
    {
    }

    public ConcreteArchMeaning(ArchMeaning item) : base(item)
    {
    }

    public ConcreteArchMeaning(ArchMeaning item, RectangleF bounds) : base(item, bounds)
    {
    }
}
