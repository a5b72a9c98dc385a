using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other;

/// <summary>
/// The diagram kind saved as "roadmap"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class RoadmapDiagram : Diagram
{
    public override string TypeName => "roadmap";

    private RoadmapDiagram()
    {
    }

    public RoadmapDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public RoadmapDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
