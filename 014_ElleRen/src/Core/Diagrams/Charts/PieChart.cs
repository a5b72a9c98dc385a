using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Charts;

/// <summary>
/// The diagram kind saved as "pie-chart"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class PieChart : Diagram
{
    public override string TypeName => "pie-chart";

    private PieChart()
    {
    }

    public PieChart(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public PieChart(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
