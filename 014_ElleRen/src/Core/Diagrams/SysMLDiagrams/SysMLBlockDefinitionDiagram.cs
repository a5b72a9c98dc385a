using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.SysMLDiagrams;

/// <summary>
/// The diagram kind saved as "sysml-block-definition"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class SysMLBlockDefinitionDiagram : SysMLDiagram
{
    protected SysMLBlockDefinitionDiagram()
    {
    }
    public override string TypeName => "sysml-block-definition";

    public SysMLBlockDefinitionDiagram(IDiagramOwner owner) : base(owner)
    {
    }

    public SysMLBlockDefinitionDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
    }
}
