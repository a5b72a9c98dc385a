using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchInteraction.
/// </summary>
[Serializable]
public class ConcreteArchInteraction : ConcreteArchElement<ArchInteraction>
{
    protected ConcreteArchInteraction()
    {
    }

    public ConcreteArchInteraction(ArchInteraction item) : base(item)
    {
    }

    public ConcreteArchInteraction(ArchInteraction item, RectangleF bounds) : base(item, bounds)
    {
    }

    /// <summary>
    /// A behaviour element: drawn with rounded corners.
    /// </summary>
    protected override bool IsRounded => true;
}
