using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.SysML2Diagrams;

/// <summary>
/// The diagram kind saved as "sysml2-action-flow"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class SysMLActionFlowViewDiagram : Diagram
{
    public override string TypeName => "sysml2-action-flow";

    private SysMLActionFlowViewDiagram()
    {
    }

    public SysMLActionFlowViewDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public SysMLActionFlowViewDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
