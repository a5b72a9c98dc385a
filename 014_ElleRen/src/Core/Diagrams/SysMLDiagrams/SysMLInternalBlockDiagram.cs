using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.SysMLDiagrams;

/// <summary>
/// The diagram kind saved as "sysml-internal-block"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class SysMLInternalBlockDiagram : SysMLDiagram
{
    protected SysMLInternalBlockDiagram()
    {
    }
    public override string TypeName => "sysml-internal-block";

    public SysMLInternalBlockDiagram(IDiagramOwner owner) : base(owner)
    {
    }

    public SysMLInternalBlockDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
    }
}
