using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other;

/// <summary>
/// The diagram kind saved as "finite-state-machine"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class FiniteStateMachineDiagram : Diagram
{
    public override string TypeName => "finite-state-machine";

    private FiniteStateMachineDiagram()
    {
    }

    public FiniteStateMachineDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public FiniteStateMachineDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
