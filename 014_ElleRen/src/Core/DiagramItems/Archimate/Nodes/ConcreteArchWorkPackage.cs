/*
 * Diagram shape for an ArchWorkPackage; its public constructors pass the item and optional bounds
 * straight to ConcreteArchElement, and IsRounded is left at the base's value.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchWorkPackage.
/// </summary>
[Serializable]
public class ConcreteArchWorkPackage : ConcreteArchElement<ArchWorkPackage>
{
    protected ConcreteArchWorkPackage()
    {
    }

    public ConcreteArchWorkPackage(ArchWorkPackage item) : base(item)
    {
    }

    public ConcreteArchWorkPackage(ArchWorkPackage item, RectangleF bounds) : base(item, bounds)
    {
    }
}
