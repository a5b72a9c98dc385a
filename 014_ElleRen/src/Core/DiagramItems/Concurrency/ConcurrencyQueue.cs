/*
 * Model element for a message queue on a concurrency diagram. It saves no detail beyond what
 * ConcurrencyElement handles and produces a ConcreteConcurrencyQueue when a diagram element is
 * requested.
 */
using System;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Concurrency;

/// <summary>
/// Concurrency diagram: a message queue between tasks.
/// </summary>
[Serializable]
public class ConcurrencyQueue : ConcurrencyElement<ConcreteConcurrencyQueue>
{
    protected ConcurrencyQueue()
    {
    }

    public ConcurrencyQueue(Project project, string name) : base(project, name)
    {
    }

    public ConcurrencyQueue(Project project, string name, string id) : base(project, name, id)
    {
    }

    /// <summary>
    /// Differs from the type name of each other concurrency kind shown here.
    /// </summary>
    public override string TypeName => "concurrency-queue";

    public override ConcreteConcurrencyQueue CreateTypedDiagramElement(RectangleF bounds)
    {
        // A new shape is built on each call, holding this element and the given bounds.
        return new ConcreteConcurrencyQueue(this, bounds);
    }
}
