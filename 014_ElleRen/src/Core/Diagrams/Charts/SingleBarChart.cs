using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Charts;

/// <summary>
/// The diagram kind saved as "single-bar-chart"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class SingleBarChart : Diagram
{
    public override string TypeName => "single-bar-chart";

    private SingleBarChart()
    {
    }

    public SingleBarChart(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public SingleBarChart(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
