/*
 * Model element for a shared data pool on a concurrency diagram. ConcurrencyElement supplies empty
 * detail saving and loading, and this class creates its ConcreteConcurrencyPool shape.
 */
using System;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Concurrency;

/// <summary>
/// Concurrency diagram: a data pool that tasks share.
/// </summary>
[Serializable]
public class ConcurrencyPool : ConcurrencyElement<ConcreteConcurrencyPool>
{
    protected ConcurrencyPool()
    {
    }

    public ConcurrencyPool(Project project, string name) : base(project, name)
    {
    }

    public ConcurrencyPool(Project project, string name, string id) : base(project, name, id)
    {
    }

    /// <summary>
    /// Differs from the type name of each other concurrency kind shown here.
    /// </summary>
    public override string TypeName => "concurrency-pool";

    public override ConcreteConcurrencyPool CreateTypedDiagramElement(RectangleF bounds)
    {
        // A new shape is built on each call, holding this element and the given bounds.
        return new ConcreteConcurrencyPool(this, bounds);
    }
}
