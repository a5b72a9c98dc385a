using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Infographics;

/// <summary>
/// The diagram kind saved as "pyramid-mosaic"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class PyramidMosaicDiagram : BaseInfographicDiagram
{
    public override string TypeName => "pyramid-mosaic";

    private PyramidMosaicDiagram()
    {
    }

    public PyramidMosaicDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public PyramidMosaicDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
