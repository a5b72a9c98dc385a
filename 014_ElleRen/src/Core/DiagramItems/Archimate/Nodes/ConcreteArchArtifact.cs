/*
 * Shape for an ArchArtifact; its three constructors only forward to ConcreteArchElement, so every
 * drawing and layout rule comes from that base.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchArtifact.
/// </summary>
[Serializable]
public class ConcreteArchArtifact : ConcreteArchElement<ArchArtifact>
{
    protected ConcreteArchArtifact()
    {
    }

    public ConcreteArchArtifact(ArchArtifact item) : base(item)
    {
    }

    public ConcreteArchArtifact(ArchArtifact item, RectangleF bounds) : base(item, bounds)
    {
    }
}
