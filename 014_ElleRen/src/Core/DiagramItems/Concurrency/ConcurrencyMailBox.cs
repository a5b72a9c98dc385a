/*
 * Model element for a mailbox on a concurrency diagram. Persistence comes from ConcurrencyElement,
 * which adds no detail, and each call for a diagram element returns a new
 * ConcreteConcurrencyMailBox.
 */
using System;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Concurrency;

/// <summary>
/// Concurrency diagram: a mailbox through which tasks pass messages.
/// </summary>
[Serializable]
public class ConcurrencyMailBox : ConcurrencyElement<ConcreteConcurrencyMailBox>
{
    protected ConcurrencyMailBox()
    {
    }

    public ConcurrencyMailBox(Project project, string name) : base(project, name)
    {
    }

    public ConcurrencyMailBox(Project project, string name, string id) : base(project, name, id)
    {
    }

    /// <summary>
    /// Differs from the type name of each other concurrency kind shown here.
    /// </summary>
    public override string TypeName => "concurrency-mailbox";

    public override ConcreteConcurrencyMailBox CreateTypedDiagramElement(RectangleF bounds)
    {
        // A new shape is built on each call, holding this element and the given bounds.
        return new ConcreteConcurrencyMailBox(this, bounds);
    }
}
