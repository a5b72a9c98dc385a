using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other;

/// <summary>
/// The diagram kind saved as "structure-chart"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class StructureChart : Diagram
{
    public override string TypeName => "structure-chart";

    private StructureChart()
    {
    }

    public StructureChart(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public StructureChart(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
