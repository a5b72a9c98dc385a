using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Charts;

/// <summary>
/// The diagram kind saved as "table-chart"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class TableChart : Diagram
{
    public override string TypeName => "table-chart";

    private TableChart()
    {
    }

    public TableChart(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public TableChart(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
