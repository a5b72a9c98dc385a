using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.UmlDiagrams;

/// <summary>
/// The diagram kind saved as "uml-json-schema"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class UmlJsonSchemaDiagram : UmlDiagram
{
    protected UmlJsonSchemaDiagram()
    {
    }
    public override string TypeName => "uml-json-schema";

    public UmlJsonSchemaDiagram(IDiagramOwner owner) : base(owner)
    {
    }

    public UmlJsonSchemaDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
    }
}
