using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.SysMLDiagrams;

/// <summary>
/// The diagram kind saved as "sysml-activity"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class SysMLActivityDiagram : SysMLDiagram
{
    protected SysMLActivityDiagram()
    {
    }
    public override string TypeName => "sysml-activity";

    public SysMLActivityDiagram(IDiagramOwner owner) : base(owner)
    {
    }

    public SysMLActivityDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
    }
}
