using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Infographics;

/// <summary>
/// The diagram kind saved as "radial"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class RadialDiagram : BaseInfographicDiagram
{
    public override string TypeName => "radial";

    private RadialDiagram()
    {
    }

    public RadialDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public RadialDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
