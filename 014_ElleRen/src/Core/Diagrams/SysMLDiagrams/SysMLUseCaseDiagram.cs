using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.SysMLDiagrams;

/// <summary>
/// The diagram kind saved as "sysml-use-case"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class SysMLUseCaseDiagram : SysMLDiagram
{
    protected SysMLUseCaseDiagram()
    {
    }
    public override string TypeName => "sysml-use-case";

    public SysMLUseCaseDiagram(IDiagramOwner owner) : base(owner)
    {
    }

    public SysMLUseCaseDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
    }
}
