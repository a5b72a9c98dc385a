/*
 * Shape of an ArchResource with no members of its own beyond constructors that forward the item
 * and optional bounds unchanged to ConcreteArchElement.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchResource.
/// </summary>
[Serializable]
public class ConcreteArchResource : ConcreteArchElement<ArchResource>
{
    protected ConcreteArchResource()
    {
    }

    public ConcreteArchResource(ArchResource item) : base(item)
    {
    }

    public ConcreteArchResource(ArchResource item, RectangleF bounds) : base(item, bounds)
    {
    }
}
