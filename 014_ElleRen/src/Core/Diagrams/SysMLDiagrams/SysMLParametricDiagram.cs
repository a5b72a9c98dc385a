using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.SysMLDiagrams;

/// <summary>
/// The diagram kind saved as "sysml-parametric"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class SysMLParametricDiagram : SysMLDiagram
{
    protected SysMLParametricDiagram()
    {
    }
    public override string TypeName => "sysml-parametric";

    public SysMLParametricDiagram(IDiagramOwner owner) : base(owner)
    {
    }

    public SysMLParametricDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
    }
}
