/*
 * Model element for a task in concurrency diagrams; it names its kind "concurrency-task" and hands
 * out ConcreteConcurrencyTask shapes bound to itself, one per call of CreateTypedDiagramElement.
 */
using System;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Concurrency;

/// <summary>
/// Concurrency diagram: a task (thread of control).
/// </summary>
[Serializable]
public class ConcurrencyTask : ConcurrencyElement<ConcreteConcurrencyTask>
{
    protected ConcurrencyTask()
    {
    }

    public ConcurrencyTask(Project project, string name) : base(project, name)
    {
    }

    /// <summary>
    /// Unlike the two-argument form, this passes a caller's id on to the base.
    /// </summary>
    public ConcurrencyTask(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "concurrency-task";

    public override ConcreteConcurrencyTask CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteConcurrencyTask(this, bounds);
    }
}
