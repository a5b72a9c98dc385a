using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other;

/// <summary>
/// The diagram kind saved as "decision-table"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class DecisionTableDiagram : Diagram
{
    public override string TypeName => "decision-table";

    private DecisionTableDiagram()
    {
    }

    public DecisionTableDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public DecisionTableDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
