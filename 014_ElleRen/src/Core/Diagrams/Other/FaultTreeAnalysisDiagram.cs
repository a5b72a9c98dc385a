using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other;

/// <summary>
/// The diagram kind saved as "fault-tree-analysis"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class FaultTreeAnalysisDiagram : Diagram
{
    public override string TypeName => "fault-tree-analysis";

    private FaultTreeAnalysisDiagram()
    {
    }

    public FaultTreeAnalysisDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public FaultTreeAnalysisDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
