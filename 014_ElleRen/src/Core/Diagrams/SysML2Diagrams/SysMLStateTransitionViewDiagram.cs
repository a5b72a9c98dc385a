using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.SysML2Diagrams;

/// <summary>
/// The diagram kind saved as "sysml2-state-transition"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class SysMLStateTransitionViewDiagram : Diagram
{
    public override string TypeName => "sysml2-state-transition";

    private SysMLStateTransitionViewDiagram()
    {
    }

    public SysMLStateTransitionViewDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public SysMLStateTransitionViewDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
