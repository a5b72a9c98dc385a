/*
 * Model element for a semaphore in concurrency diagrams: it reports the kind name
 * "concurrency-semaphore" and builds ConcreteConcurrencySemaphore shapes tied to itself.
 */
using System;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Concurrency;

/// <summary>
/// Concurrency diagram: a counting semaphore that tasks signal and wait on.
/// </summary>
[Serializable]
public class ConcurrencySemaphore : ConcurrencyElement<ConcreteConcurrencySemaphore>
{
    protected ConcurrencySemaphore()
    {
    }

    public ConcurrencySemaphore(Project project, string name) : base(project, name)
    {
    }

    public ConcurrencySemaphore(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "concurrency-semaphore";

    /// <summary>
    /// Every call makes a separate shape for this one element, placed at the given bounds.
    /// </summary>
    public override ConcreteConcurrencySemaphore CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteConcurrencySemaphore(this, bounds);
    }
}
