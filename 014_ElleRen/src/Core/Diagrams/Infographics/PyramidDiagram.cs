using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Infographics;

/// <summary>
/// The diagram kind saved as "pyramid"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class PyramidDiagram : BaseInfographicDiagram
{
    public override string TypeName => "pyramid";

    private PyramidDiagram()
    {
    }

    public PyramidDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public PyramidDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
