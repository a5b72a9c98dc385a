using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Charts;

/// <summary>
/// The diagram kind saved as "arc-chart"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class ArcChart : Diagram
{
    public override string TypeName => "arc-chart";

    private ArcChart()
    {
    }

    public ArcChart(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public ArcChart(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
