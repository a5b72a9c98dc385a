using System;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Concurrency;

/// <summary>
/// Concurrency diagram: a boundary of a processor or node, holding the tasks that run on it.
/// </summary>
[Serializable]
public class ConcurrencyHardwareBoundary : ConcurrencyElement<ConcreteConcurrencyHardwareBoundary>
{
    protected ConcurrencyHardwareBoundary()
    {
    }

    public ConcurrencyHardwareBoundary(Project project, string name) : base(project, name)
    {
    }

    public ConcurrencyHardwareBoundary(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "concurrency-hardware-boundary";

    public override ConcreteConcurrencyHardwareBoundary CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteConcurrencyHardwareBoundary(this, bounds);
    }
}
