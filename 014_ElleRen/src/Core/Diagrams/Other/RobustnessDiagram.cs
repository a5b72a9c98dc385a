using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other;

/// <summary>
/// The diagram kind saved as "robustness"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class RobustnessDiagram : Diagram
{
    public override string TypeName => "robustness";

    private RobustnessDiagram()
    {
    }

    public RobustnessDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public RobustnessDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
