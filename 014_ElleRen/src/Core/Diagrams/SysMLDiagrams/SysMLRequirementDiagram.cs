using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.SysMLDiagrams;

/// <summary>
/// The diagram kind saved as "sysml-requirement"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class SysMLRequirementDiagram : SysMLDiagram
{
    protected SysMLRequirementDiagram()
    {
    }
    public override string TypeName => "sysml-requirement";

    public SysMLRequirementDiagram(IDiagramOwner owner) : base(owner)
    {
    }

    public SysMLRequirementDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
    }
}
