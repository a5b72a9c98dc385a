using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Wireframing;

/// <summary>
/// The diagram kind saved as "screen-flow"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class ScreenFlowDiagram : WireframingDiagram
{
    public override string TypeName => "screen-flow";

    private ScreenFlowDiagram()
    {
    }

    public ScreenFlowDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public ScreenFlowDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
