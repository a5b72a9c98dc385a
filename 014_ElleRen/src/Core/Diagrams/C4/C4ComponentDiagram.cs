using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.C4;

/// <summary>
/// The diagram kind saved as "c4-component-diagram"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class C4ComponentDiagram : Diagram
{
    public override string TypeName => "c4-component-diagram";

    private C4ComponentDiagram()
    {
    }

    public C4ComponentDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public C4ComponentDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
