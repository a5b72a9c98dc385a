using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchValueStream.
/// </summary>
[Serializable]
public class ConcreteArchValueStream : ConcreteArchElement<ArchValueStream>
{
    protected ConcreteArchValueStream()
    {
    }

    public ConcreteArchValueStream(ArchValueStream item) : base(item)
    {
    }

    public ConcreteArchValueStream(ArchValueStream item, RectangleF bounds) : base(item, bounds)
    {
    }

    /// <summary>
    /// A behaviour element: drawn with rounded corners.
    /// </summary>
    protected override bool IsRounded => true;
}
