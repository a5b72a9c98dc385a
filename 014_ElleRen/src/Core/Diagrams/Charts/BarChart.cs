using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Charts;

/// <summary>
/// The diagram kind saved as "bar-chart"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class BarChart : Diagram
{
    public override string TypeName => "bar-chart";

    private BarChart()
    {
    }

    public BarChart(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public BarChart(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
