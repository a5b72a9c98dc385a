using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.Jsd;

/// <summary>
/// Diagram shape of a JSD process, drawn as a rectangle with its name inside.
/// </summary>
[Serializable]
public class ConcreteProcess : ConcreteShapedEntity<Process>
{
    protected ConcreteProcess()
    {
    }

    public ConcreteProcess(Process item) : base(item)
    {
    }

    public ConcreteProcess(Process item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 120, 60);
    }
}
