using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.SysML2Diagrams;

/// <summary>
/// The diagram kind saved as "sysml2-general"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class SysMLGeneralViewDiagram : Diagram
{
    public override string TypeName => "sysml2-general";

    private SysMLGeneralViewDiagram()
    {
    }

    public SysMLGeneralViewDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public SysMLGeneralViewDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
