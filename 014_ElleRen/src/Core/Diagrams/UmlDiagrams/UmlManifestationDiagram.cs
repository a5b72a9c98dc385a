using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.UmlDiagrams;

/// <summary>
/// The diagram kind saved as "uml-manifestation"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class UmlManifestationDiagram : UmlDiagram
{
    protected UmlManifestationDiagram()
    {
    }
    public override string TypeName => "uml-manifestation";

    public UmlManifestationDiagram(IDiagramOwner owner) : base(owner)
    {
    }

    public UmlManifestationDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
    }
}
