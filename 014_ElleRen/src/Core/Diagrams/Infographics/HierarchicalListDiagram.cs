using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Infographics;

/// <summary>
/// The diagram kind saved as "hierarchical-list"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class HierarchicalListDiagram : BaseInfographicDiagram
{
    public override string TypeName => "hierarchical-list";

    private HierarchicalListDiagram()
    {
    }

    public HierarchicalListDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public HierarchicalListDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
