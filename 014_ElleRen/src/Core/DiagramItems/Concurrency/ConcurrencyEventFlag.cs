/*
 * Model element for an event flag on a concurrency diagram. Saving and loading fall to
 * ConcurrencyElement, which writes no extra detail, and the element builds its
 * ConcreteConcurrencyEventFlag shape on request.
 */
using System;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Concurrency;

/// <summary>
/// Concurrency diagram: a event flag that tasks set and wait for.
/// </summary>
[Serializable]
public class ConcurrencyEventFlag : ConcurrencyElement<ConcreteConcurrencyEventFlag>
{
    protected ConcurrencyEventFlag()
    {
    }

    public ConcurrencyEventFlag(Project project, string name) : base(project, name)
    {
    }

    public ConcurrencyEventFlag(Project project, string name, string id) : base(project, name, id)
    {
    }

    /// <summary>
    /// Differs from the type name of each other concurrency kind shown here.
    /// </summary>
    public override string TypeName => "concurrency-eventflag";

    public override ConcreteConcurrencyEventFlag CreateTypedDiagramElement(RectangleF bounds)
    {
        // The new shape is given this element and the requested bounds, which links the diagram
        // element back to its model element.
        return new ConcreteConcurrencyEventFlag(this, bounds);
    }
}
