/*
 * Diagram shape for an ArchNetwork that adds nothing of its own: both public constructors pass the
 * item, and optionally its bounds, unchanged to ConcreteArchElement.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchNetwork.
/// </summary>
[Serializable]
public class ConcreteArchNetwork : ConcreteArchElement<ArchNetwork>
{
    protected ConcreteArchNetwork()
    {
    }

    public ConcreteArchNetwork(ArchNetwork item) : base(item)
    {
    }

    public ConcreteArchNetwork(ArchNetwork item, RectangleF bounds) : base(item, bounds)
    {
    }
}
