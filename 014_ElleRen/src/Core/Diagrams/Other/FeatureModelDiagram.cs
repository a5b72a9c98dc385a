using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other;

/// <summary>
/// The diagram kind saved as "feature-model"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class FeatureModelDiagram : Diagram
{
    public override string TypeName => "feature-model";

    private FeatureModelDiagram()
    {
    }

    public FeatureModelDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public FeatureModelDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
