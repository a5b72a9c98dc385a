using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Charts;

/// <summary>
/// The diagram kind saved as "point-chart"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class PointChart : Diagram
{
    public override string TypeName => "point-chart";

    private PointChart()
    {
    }

    public PointChart(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public PointChart(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
