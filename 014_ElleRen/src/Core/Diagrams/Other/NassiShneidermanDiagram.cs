using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other;

/// <summary>
/// The diagram kind saved as "nassi-shneiderman"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class NassiShneidermanDiagram : Diagram
{
    public override string TypeName => "nassi-shneiderman";

    private NassiShneidermanDiagram()
    {
    }

    public NassiShneidermanDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public NassiShneidermanDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
