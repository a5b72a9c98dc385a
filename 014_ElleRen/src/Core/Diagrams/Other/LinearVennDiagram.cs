using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other;

/// <summary>
/// The diagram kind saved as "linear-venn"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class LinearVennDiagram : Diagram
{
    public override string TypeName => "linear-venn";

    private LinearVennDiagram()
    {
    }

    public LinearVennDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public LinearVennDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
