using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.UmlDiagrams;

/// <summary>
/// The diagram kind saved as "uml-model"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class UmlModelDiagram : UmlDiagram
{
    protected UmlModelDiagram()
    {
    }
    public override string TypeName => "uml-model";

    public UmlModelDiagram(IDiagramOwner owner) : base(owner)
    {
    }

    public UmlModelDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
    }
}
