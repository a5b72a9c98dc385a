using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Charts;

/// <summary>
/// The diagram kind saved as "arrowed-cycle-chart"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class ArrowedCycleChart : Diagram
{
    public override string TypeName => "arrowed-cycle-chart";

    private ArrowedCycleChart()
    {
    }

    public ArrowedCycleChart(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public ArrowedCycleChart(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
