/*
 * Shape for an ArchCommunicationPath; its three constructors only forward to ConcreteArchElement,
 * so every drawing and layout rule comes from that base class unchanged.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchCommunicationPath.
/// </summary>
[Serializable]
public class ConcreteArchCommunicationPath : ConcreteArchElement<ArchCommunicationPath>
{
    protected ConcreteArchCommunicationPath()
    {
    }

    public ConcreteArchCommunicationPath(ArchCommunicationPath item) : base(item)
    {
    }

    public ConcreteArchCommunicationPath(ArchCommunicationPath item, RectangleF bounds) : base(item, bounds)
    {
    }
}
