/*
 * Shape of an ArchRepresentation adding nothing to ConcreteArchElement: both public constructors
 * forward the item, with or without bounds, and IsRounded is left to the base.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchRepresentation.
/// </summary>
[Serializable]
public class ConcreteArchRepresentation : ConcreteArchElement<ArchRepresentation>
{
    protected ConcreteArchRepresentation()
    {
    }

    public ConcreteArchRepresentation(ArchRepresentation item) : base(item)
    {
    }

    public ConcreteArchRepresentation(ArchRepresentation item, RectangleF bounds) : base(item, bounds)
    {
    }
}
