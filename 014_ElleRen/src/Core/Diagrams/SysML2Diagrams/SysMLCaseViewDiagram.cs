using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.SysML2Diagrams;

/// <summary>
/// The diagram kind saved as "sysml2-case"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class SysMLCaseViewDiagram : Diagram
{
    public override string TypeName => "sysml2-case";

    private SysMLCaseViewDiagram()
    {
    }

    public SysMLCaseViewDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public SysMLCaseViewDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
