/*
 * Model element for a timer in concurrency diagrams: it names its kind "concurrency-timer" and
 * builds a new ConcreteConcurrencyTimer at the given bounds on each call.
 */
using System;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Concurrency;

/// <summary>
/// Concurrency diagram: a timer that wakes tasks.
/// </summary>
[Serializable]
public class ConcurrencyTimer : ConcurrencyElement<ConcreteConcurrencyTimer>
{
    protected ConcurrencyTimer()
    {
    }

    public ConcurrencyTimer(Project project, string name) : base(project, name)
    {
    }

    public ConcurrencyTimer(Project project, string name, string id) : base(project, name, id)
    {
    }

    /// <summary>
    /// Must differ from the other concurrency kinds' names, the semaphore's and the task's.
    /// </summary>
    public override string TypeName => "concurrency-timer";

    public override ConcreteConcurrencyTimer CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteConcurrencyTimer(this, bounds);
    }
}
