using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchFunction.
/// </summary>
[Serializable]
public class ConcreteArchFunction : ConcreteArchElement<ArchFunction>
{
    protected ConcreteArchFunction()
    {
    }

    public ConcreteArchFunction(ArchFunction item) : base(item)
    {
    }

    public ConcreteArchFunction(ArchFunction item, RectangleF bounds) : base(item, bounds)
    {
    }

    /// <summary>
    /// A behaviour element: drawn with rounded corners.
    /// </summary>
    protected override bool IsRounded => true;
}
