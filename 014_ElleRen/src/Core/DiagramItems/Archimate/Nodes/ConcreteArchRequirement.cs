/*
 * Diagram shape for an ArchRequirement; the constructors pass item and optional bounds straight to
 * ConcreteArchElement, and it does not override IsRounded as behaviour shapes do.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchRequirement.
/// </summary>
[Serializable]
public class ConcreteArchRequirement : ConcreteArchElement<ArchRequirement>
{
    protected ConcreteArchRequirement()
    {
    }

    public ConcreteArchRequirement(ArchRequirement item) : base(item)
    {
    }

    public ConcreteArchRequirement(ArchRequirement item, RectangleF bounds) : base(item, bounds)
    {
    }
}
