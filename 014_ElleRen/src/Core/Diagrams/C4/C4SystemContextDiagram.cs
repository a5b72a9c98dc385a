using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.C4;

/// <summary>
/// The diagram kind saved as "c4-system-context-diagram"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class C4SystemContextDiagram : Diagram
{
    public override string TypeName => "c4-system-context-diagram";

    private C4SystemContextDiagram()
    {
    }

    public C4SystemContextDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public C4SystemContextDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
