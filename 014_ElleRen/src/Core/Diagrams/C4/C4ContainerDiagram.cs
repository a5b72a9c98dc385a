using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.C4;

/// <summary>
/// The diagram kind saved as "c4-container-diagram"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class C4ContainerDiagram : Diagram
{
    public override string TypeName => "c4-container-diagram";

    private C4ContainerDiagram()
    {
    }

    public C4ContainerDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public C4ContainerDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
