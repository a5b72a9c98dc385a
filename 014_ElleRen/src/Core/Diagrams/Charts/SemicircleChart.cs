using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Charts;

/// <summary>
/// The diagram kind saved as "semicircle-chart"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class SemicircleChart : Diagram
{
    public override string TypeName => "semicircle-chart";

    private SemicircleChart()
    {
    }

    public SemicircleChart(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public SemicircleChart(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
