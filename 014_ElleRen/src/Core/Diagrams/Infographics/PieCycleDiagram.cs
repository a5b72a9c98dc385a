using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Infographics;

/// <summary>
/// The diagram kind saved as "pie-cycle"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class PieCycleDiagram : BaseInfographicDiagram
{
    public override string TypeName => "pie-cycle";

    private PieCycleDiagram()
    {
    }

    public PieCycleDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public PieCycleDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
