using System;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml;

/// <summary>
/// A UML element that a specialization may redefine; IsLeaf forbids it, IsRoot says it redefines nothing.
/// </summary>
[Serializable]
public abstract class UmlRedefinableElement<T> : UmlNamedElement<T>, IUmlRedefinableElement where T : class, IConcreteDiagramElement
{
    protected UmlRedefinableElement() { }

    protected UmlRedefinableElement(Project project, string name) : base(project, name) { }

    protected UmlRedefinableElement(Project project, string name, string id) : base(project, name, id) { }

    public bool IsLeaf { get; set; }

    public bool IsRoot { get; set; }
}
