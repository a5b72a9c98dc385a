using System;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Types;

namespace ElleRen.Core.DiagramItems.Uml;

/// <summary>
/// A UML element that has a name and a visibility, shown on diagrams by elements of type T.
/// </summary>
[Serializable]
public abstract class UmlNamedElement<T> : ModelElement<T>, IUmlNamedElement where T : class, IConcreteDiagramElement
{
    protected UmlNamedElement() { }

    protected UmlNamedElement(Project project, string name) : base(project, name) { }

    protected UmlNamedElement(Project project, string name, string id) : base(project, name, id) { }

    public VisibilityType Visibility { get; set; }
}
