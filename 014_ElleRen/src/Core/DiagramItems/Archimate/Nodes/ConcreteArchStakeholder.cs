/*
 * Shape of an ArchStakeholder built by ConcreteArchElement alone: its public constructors forward
 * the item and optional bounds, and unlike the process shape it leaves IsRounded unoverridden.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchStakeholder.
/// </summary>
[Serializable]
public class ConcreteArchStakeholder : ConcreteArchElement<ArchStakeholder>
{
    protected ConcreteArchStakeholder()
    {
    }

    public ConcreteArchStakeholder(ArchStakeholder item) : base(item)
    {
    }

    public ConcreteArchStakeholder(ArchStakeholder item, RectangleF bounds) : base(item, bounds)
    {
    }
}
