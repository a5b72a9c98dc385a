using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.Flowchart;

/// <summary>
/// Flowchart shape of a PredefinedProcess, drawn as a rectangle with its name inside.
/// </summary>
[Serializable]
public class ConcretePredefinedProcess : ConcreteShapedEntity<PredefinedProcess>
{
    protected ConcretePredefinedProcess()
    {
    }

    public ConcretePredefinedProcess(PredefinedProcess item) : base(item)
    {
    }

    public ConcretePredefinedProcess(PredefinedProcess item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 120, 60);
    }
}
