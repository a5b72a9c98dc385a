using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other;

/// <summary>
/// The diagram kind saved as "grafcet"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class GrafcetDiagram : Diagram
{
    public override string TypeName => "grafcet";

    private GrafcetDiagram()
    {
    }

    public GrafcetDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public GrafcetDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
