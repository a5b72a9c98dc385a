using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other;

/// <summary>
/// The diagram kind saved as "infographic"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class InfographicDiagram : Diagram
{
    public override string TypeName => "infographic";

    private InfographicDiagram()
    {
    }

    public InfographicDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public InfographicDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
