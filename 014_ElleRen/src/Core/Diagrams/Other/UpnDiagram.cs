using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other;

/// <summary>
/// The diagram kind saved as "upn"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class UpnDiagram : Diagram
{
    public override string TypeName => "upn";

    private UpnDiagram()
    {
    }

    public UpnDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public UpnDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
