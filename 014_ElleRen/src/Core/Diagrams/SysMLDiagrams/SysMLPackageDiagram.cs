using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.SysMLDiagrams;

/// <summary>
/// The diagram kind saved as "sysml-package"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class SysMLPackageDiagram : SysMLDiagram
{
    protected SysMLPackageDiagram()
    {
    }
    public override string TypeName => "sysml-package";

    public SysMLPackageDiagram(IDiagramOwner owner) : base(owner)
    {
    }

    public SysMLPackageDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
    }
}
