using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other;

/// <summary>
/// The diagram kind saved as "radial-venn"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class RadialVennDiagram : Diagram
{
    public override string TypeName => "radial-venn";

    private RadialVennDiagram()
    {
    }

    public RadialVennDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public RadialVennDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
