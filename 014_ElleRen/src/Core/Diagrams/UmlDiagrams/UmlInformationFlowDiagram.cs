using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.UmlDiagrams;

/// <summary>
/// The diagram kind saved as "uml-information-flow"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class UmlInformationFlowDiagram : UmlDiagram
{
    protected UmlInformationFlowDiagram()
    {
    }
    public override string TypeName => "uml-information-flow";

    public UmlInformationFlowDiagram(IDiagramOwner owner) : base(owner)
    {
    }

    public UmlInformationFlowDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
    }
}
