using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Infographics;

/// <summary>
/// The diagram kind saved as "hierarchy"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class HierarchyDiagram : BaseInfographicDiagram
{
    public override string TypeName => "hierarchy";

    private HierarchyDiagram()
    {
    }

    public HierarchyDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public HierarchyDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
