using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Charts;

/// <summary>
/// The diagram kind saved as "area-chart"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class AreaChart : Diagram
{
    public override string TypeName => "area-chart";

    private AreaChart()
    {
    }

    public AreaChart(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public AreaChart(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
