using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.SysML2Diagrams;

/// <summary>
/// The diagram kind saved as "sysml2-interconnection"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class SysMLInterconnectionViewDiagram : Diagram
{
    public override string TypeName => "sysml2-interconnection";

    private SysMLInterconnectionViewDiagram()
    {
    }

    public SysMLInterconnectionViewDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public SysMLInterconnectionViewDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
