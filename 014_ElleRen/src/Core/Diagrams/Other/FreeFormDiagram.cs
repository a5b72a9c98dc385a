using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other;

/// <summary>
/// The diagram kind saved as "free"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class FreeFormDiagram : Diagram
{
    public override string TypeName => "free";

    private FreeFormDiagram()
    {
    }

    public FreeFormDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public FreeFormDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
