using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.UmlDiagrams;

/// <summary>
/// The diagram kind saved as "uml-wsdl"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class UmlWsdlDiagram : UmlDiagram
{
    protected UmlWsdlDiagram()
    {
    }
    public override string TypeName => "uml-wsdl";

    public UmlWsdlDiagram(IDiagramOwner owner) : base(owner)
    {
    }

    public UmlWsdlDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
    }
}
