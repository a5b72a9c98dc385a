using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchProcess.
/// </summary>
[Serializable]
public class ConcreteArchProcess : ConcreteArchElement<ArchProcess>
{
    protected ConcreteArchProcess()
    {
    }

    public ConcreteArchProcess(ArchProcess item) : base(item)
    {
    }

    public ConcreteArchProcess(ArchProcess item, RectangleF bounds) : base(item, bounds)
    {
    }

    /// <summary>
    /// A behaviour element: drawn with rounded corners.
    /// </summary>
    protected override bool IsRounded => true;
}
