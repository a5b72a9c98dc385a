using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Charts;

/// <summary>
/// The diagram kind saved as "arc-bar-chart"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class ArcBarChart : Diagram
{
    public override string TypeName => "arc-bar-chart";

    private ArcBarChart()
    {
    }

    public ArcBarChart(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public ArcBarChart(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
