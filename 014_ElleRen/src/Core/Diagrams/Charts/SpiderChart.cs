using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Charts;

/// <summary>
/// The diagram kind saved as "spider-chart"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class SpiderChart : Diagram
{
    public override string TypeName => "spider-chart";

    private SpiderChart()
    {
    }

    public SpiderChart(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public SpiderChart(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
