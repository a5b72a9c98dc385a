using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other;

/// <summary>
/// The diagram kind saved as "event-tree-analysis"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class EventTreeAnalysisDiagram : Diagram
{
    public override string TypeName => "event-tree-analysis";

    private EventTreeAnalysisDiagram()
    {
    }

    public EventTreeAnalysisDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public EventTreeAnalysisDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
