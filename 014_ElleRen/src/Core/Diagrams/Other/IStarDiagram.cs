using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other;

/// <summary>
/// The diagram kind saved as "i-star"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class IStarDiagram : Diagram
{
    public override string TypeName => "i-star";

    private IStarDiagram()
    {
    }

    public IStarDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public IStarDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
