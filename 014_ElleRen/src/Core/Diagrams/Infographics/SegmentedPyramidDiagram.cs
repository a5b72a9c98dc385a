using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Infographics;

/// <summary>
/// The diagram kind saved as "segmented-pyramid"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class SegmentedPyramidDiagram : BaseInfographicDiagram
{
    public override string TypeName => "segmented-pyramid";

    private SegmentedPyramidDiagram()
    {
    }

    public SegmentedPyramidDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public SegmentedPyramidDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
