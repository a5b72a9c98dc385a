using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Charts;

/// <summary>
/// The diagram kind saved as "tree-map-chart"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class TreeMapChart : Diagram
{
    public override string TypeName => "tree-map-chart";

    private TreeMapChart()
    {
    }

    public TreeMapChart(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public TreeMapChart(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
