/*
 * Shape for an ArchContract; its three constructors only forward to ConcreteArchElement, so every
 * drawing and layout rule comes from that base.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchContract.
/// </summary>
[Serializable]
public class ConcreteArchContract : ConcreteArchElement<ArchContract>
{
    protected ConcreteArchContract()
    {
    }

    public ConcreteArchContract(ArchContract item) : base(item)
    {
    }

    public ConcreteArchContract(ArchContract item, RectangleF bounds) : base(item, bounds)
    {
    }
}
