using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other;

/// <summary>
/// The diagram kind saved as "gantt-chart"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class GanttChart : Diagram
{
    public override string TypeName => "gantt-chart";

    private GanttChart()
    {
    }

    public GanttChart(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public GanttChart(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
