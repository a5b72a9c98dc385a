using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchService.
/// </summary>
[Serializable]
public class ConcreteArchService : ConcreteArchElement<ArchService>
{
    protected ConcreteArchService()
    {
    }

    public ConcreteArchService(ArchService item) : base(item)
    {
    }

    public ConcreteArchService(ArchService item, RectangleF bounds) : base(item, bounds)
    {
    }

    /// <summary>
    /// A behaviour element: drawn with rounded corners.
    /// </summary>
    protected override bool IsRounded => true;
}
