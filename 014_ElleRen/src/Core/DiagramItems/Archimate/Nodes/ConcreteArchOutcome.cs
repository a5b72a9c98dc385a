/*
 * Shape of an ArchOutcome with no behaviour of its own: item and optional bounds go straight to
 * ConcreteArchElement, and IsRounded is not overridden.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchOutcome.
/// </summary>
[Serializable]
public class ConcreteArchOutcome : ConcreteArchElement<ArchOutcome>
{
    protected ConcreteArchOutcome()
    {
    }

    public ConcreteArchOutcome(ArchOutcome item) : base(item)
    {
    }

    public ConcreteArchOutcome(ArchOutcome item, RectangleF bounds) : base(item, bounds)
    {
    }
}
