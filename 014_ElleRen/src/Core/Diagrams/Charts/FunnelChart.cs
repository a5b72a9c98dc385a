using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Charts;

/// <summary>
/// The diagram kind saved as "funnel-chart"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class FunnelChart : Diagram
{
    public override string TypeName => "funnel-chart";

    private FunnelChart()
    {
    }

    public FunnelChart(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public FunnelChart(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
