using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Infographics;

/// <summary>
/// The diagram kind saved as "timeline"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class TimelineDiagram : BaseInfographicDiagram
{
    public override string TypeName => "timeline";

    private TimelineDiagram()
    {
    }

    public TimelineDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public TimelineDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
