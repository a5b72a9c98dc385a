/*
 * Diagram shape for an ArchRole; item and optional bounds go unchanged to ConcreteArchElement, and
 * IsRounded keeps the base's setting.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchRole.
/// </summary>
[Serializable]
public class ConcreteArchRole : ConcreteArchElement<ArchRole>
{
    protected ConcreteArchRole()
    {
    }

    public ConcreteArchRole(ArchRole item) : base(item)
    {
    }

    public ConcreteArchRole(ArchRole item, RectangleF bounds) : base(item, bounds)
    {
    }
}
