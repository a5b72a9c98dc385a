using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Charts;

/// <summary>
/// The diagram kind saved as "donut-chart"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class DonutChart : Diagram
{
    public override string TypeName => "donut-chart";

    private DonutChart()
    {
    }

    public DonutChart(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public DonutChart(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
