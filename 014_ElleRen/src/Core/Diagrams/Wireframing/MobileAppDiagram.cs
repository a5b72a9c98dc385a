using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Wireframing;

/// <summary>
/// The diagram kind saved as "mobile-app"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class MobileAppDiagram : WireframingDiagram
{
    public override string TypeName => "mobile-app";

    private MobileAppDiagram()
    {
    }

    public MobileAppDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public MobileAppDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
