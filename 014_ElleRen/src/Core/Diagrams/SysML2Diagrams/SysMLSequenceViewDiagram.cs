using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.SysML2Diagrams;

/// <summary>
/// The diagram kind saved as "sysml2-sequence"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class SysMLSequenceViewDiagram : Diagram
{
    public override string TypeName => "sysml2-sequence";

    private SysMLSequenceViewDiagram()
    {
    }

    public SysMLSequenceViewDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public SysMLSequenceViewDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
