using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.UmlDiagrams;

/// <summary>
/// The diagram kind saved as "uml-open-api"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class UmlOpenApiDiagram : UmlDiagram
{
    protected UmlOpenApiDiagram()
    {
    }
    public override string TypeName => "uml-open-api";

    public UmlOpenApiDiagram(IDiagramOwner owner) : base(owner)
    {
    }

    public UmlOpenApiDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
    }
}
