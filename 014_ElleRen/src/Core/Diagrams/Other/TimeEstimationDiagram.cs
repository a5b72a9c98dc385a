using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other;

/// <summary>
/// The diagram kind saved as "time-estimation"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class TimeEstimationDiagram : Diagram
{
    public override string TypeName => "time-estimation";

    private TimeEstimationDiagram()
    {
    }

    public TimeEstimationDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public TimeEstimationDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
