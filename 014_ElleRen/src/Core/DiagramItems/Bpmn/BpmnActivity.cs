/*
 * Generic base for BPMN activities whose diagram shapes have one known type T; subclasses
 * implement only the typed factory, and the untyped overrides go through it.
 */
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Bpmn;

/// <summary>
/// A BPMN activity shown on diagrams by shapes of type T.
/// </summary>
[Serializable]
public abstract class BpmnActivity<T> : BpmnActivity where T : IConcreteDiagramElement
{
    protected BpmnActivity() { }

    protected BpmnActivity(Project project, string name) : base(project, name) { }

    protected BpmnActivity(Project project, string name, string id) : base(project, name, id) { }

    public abstract T CreateTypedDiagramElement(RectangleF bounds);

    /// <summary>
    /// Returns the typed shape as the general interface, so callers of the base API still get a T.
    /// </summary>
    public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds)
    {
        return CreateTypedDiagramElement(bounds);
    }

    public override List<Type> GetConcreteDiagramElementTypes()
    {
        return new List<Type> { typeof(T) };
    }
}
