using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Charts;

/// <summary>
/// The diagram kind saved as "line-chart"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class LineChart : Diagram
{
    public override string TypeName => "line-chart";

    private LineChart()
    {
    }

    public LineChart(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public LineChart(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
