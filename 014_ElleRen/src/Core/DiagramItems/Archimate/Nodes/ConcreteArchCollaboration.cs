/*
 * Shape for an ArchCollaboration; its three constructors only forward to ConcreteArchElement, so
 * every drawing and layout rule comes from that base class.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchCollaboration.
/// </summary>
[Serializable]
public class ConcreteArchCollaboration : ConcreteArchElement<ArchCollaboration>
{
    protected ConcreteArchCollaboration()
    {
    }

    public ConcreteArchCollaboration(ArchCollaboration item) : base(item)
    {
    }

    public ConcreteArchCollaboration(ArchCollaboration item, RectangleF bounds) : base(item, bounds)
    {
    }
}
