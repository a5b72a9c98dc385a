using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Infographics;

/// <summary>
/// The diagram kind saved as "nested-blocks"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class NestedBlocksDiagram : BaseInfographicDiagram
{
    public override string TypeName => "nested-blocks";

    private NestedBlocksDiagram()
    {
    }

    public NestedBlocksDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public NestedBlocksDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
