using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.SysMLDiagrams;

/// <summary>
/// The diagram kind saved as "sysml-sequence"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class SysMLSequenceDiagram : SysMLDiagram
{
    protected SysMLSequenceDiagram()
    {
    }
    public override string TypeName => "sysml-sequence";

    public SysMLSequenceDiagram(IDiagramOwner owner) : base(owner)
    {
    }

    public SysMLSequenceDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
    }
}
