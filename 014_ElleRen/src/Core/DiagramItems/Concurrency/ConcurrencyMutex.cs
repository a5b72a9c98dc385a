using System;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Concurrency;

/// <summary>
/// Concurrency diagram: a mutual exclusion lock that one task holds at a time.
/// </summary>
[Serializable]
public class ConcurrencyMutex : ConcurrencyElement<ConcreteConcurrencyMutex>
{
    protected ConcurrencyMutex()
    {
    }

    public ConcurrencyMutex(Project project, string name) : base(project, name)
    {
    }

    public ConcurrencyMutex(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "concurrency-mutex";

    public override ConcreteConcurrencyMutex CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteConcurrencyMutex(this, bounds);
    }
}
