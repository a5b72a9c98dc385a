using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other;

/// <summary>
/// The diagram kind saved as "layer-diagram"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class LayerDiagram : Diagram
{
    public override string TypeName => "layer-diagram";

    private LayerDiagram()
    {
    }

    public LayerDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public LayerDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
