/*
 * Diagram shape for an ArchSystemSoftware item; both public constructors hand the item, with or
 * without bounds, unchanged to ConcreteArchElement, which supplies all behaviour including
 * IsRounded.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchSystemSoftware.
/// </summary>
[Serializable]
public class ConcreteArchSystemSoftware : ConcreteArchElement<ArchSystemSoftware>
{
    protected ConcreteArchSystemSoftware()
    {
    }

    public ConcreteArchSystemSoftware(ArchSystemSoftware item) : base(item)
    {
    }

    public ConcreteArchSystemSoftware(ArchSystemSoftware item, RectangleF bounds) : base(item, bounds)
    {
    }
}
