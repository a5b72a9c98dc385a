using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.C4;

/// <summary>
/// The diagram kind saved as "c4-deployment-diagram"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class C4DeploymentDiagram : Diagram
{
    public override string TypeName => "c4-deployment-diagram";

    private C4DeploymentDiagram()
    {
    }

    public C4DeploymentDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public C4DeploymentDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
