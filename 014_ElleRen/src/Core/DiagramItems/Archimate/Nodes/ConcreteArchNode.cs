/*
 * Draws an ArchNode only through ConcreteArchElement: the public constructors forward item and
 * bounds untouched, and IsRounded is not overridden as the process and service shapes do.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchNode.
/// </summary>
[Serializable]
public class ConcreteArchNode : ConcreteArchElement<ArchNode>
{
    protected ConcreteArchNode()
    {
    }

    public ConcreteArchNode(ArchNode item) : base(item)
    {
    }

    public ConcreteArchNode(ArchNode item, RectangleF bounds) : base(item, bounds)
    {
    }
}
