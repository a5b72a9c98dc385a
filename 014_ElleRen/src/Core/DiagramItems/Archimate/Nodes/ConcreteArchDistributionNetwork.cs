/*
 * Shape for an ArchDistributionNetwork; its three constructors only forward to
 * ConcreteArchElement, so every drawing and layout rule comes from that base class unchanged.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchDistributionNetwork.
/// </summary>
[Serializable]
public class ConcreteArchDistributionNetwork : ConcreteArchElement<ArchDistributionNetwork>
{
    protected ConcreteArchDistributionNetwork()
    {
    }

    public ConcreteArchDistributionNetwork(ArchDistributionNetwork item) : base(item)
    {
    }

    public ConcreteArchDistributionNetwork(ArchDistributionNetwork item, RectangleF bounds) : base(item, bounds)
    {
    }
}
