using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchEvent.
/// </summary>
[Serializable]
public class ConcreteArchEvent : ConcreteArchElement<ArchEvent>
{
    protected ConcreteArchEvent()
    {
    }

    public ConcreteArchEvent(ArchEvent item) : base(item)
    {
    }

    public ConcreteArchEvent(ArchEvent item, RectangleF bounds) : base(item, bounds)
    {
    }

    /// <summary>
    /// A behaviour element: drawn with rounded corners.
    /// </summary>
    protected override bool IsRounded => true;
}
