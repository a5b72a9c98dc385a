using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other;

/// <summary>
/// The diagram kind saved as "venn"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class VennDiagram : Diagram
{
    public override string TypeName => "venn";

    private VennDiagram()
    {
    }

    public VennDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public VennDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
