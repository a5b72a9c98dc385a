/*
 * Shape for an ArchConstraint; its three constructors only forward to ConcreteArchElement, so
 * every drawing and layout rule comes from that base.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchConstraint.
/// </summary>
[Serializable]
public class ConcreteArchConstraint : ConcreteArchElement<ArchConstraint>
{
    protected ConcreteArchConstraint()
    {
    }

    public ConcreteArchConstraint(ArchConstraint item) : base(item)
    {
    }

    public ConcreteArchConstraint(ArchConstraint item, RectangleF bounds) : base(item, bounds)
    {
    }
}
