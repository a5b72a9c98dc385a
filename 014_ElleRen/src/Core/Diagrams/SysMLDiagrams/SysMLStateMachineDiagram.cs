using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.SysMLDiagrams;

/// <summary>
/// The diagram kind saved as "sysml-state-machine"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class SysMLStateMachineDiagram : SysMLDiagram
{
    protected SysMLStateMachineDiagram()
    {
    }
    public override string TypeName => "sysml-state-machine";

    public SysMLStateMachineDiagram(IDiagramOwner owner) : base(owner)
    {
    }

    public SysMLStateMachineDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
    }
}
