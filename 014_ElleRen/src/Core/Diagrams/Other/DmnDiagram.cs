using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other;

/// <summary>
/// The diagram kind saved as "dmn"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class DmnDiagram : Diagram
{
    public override string TypeName => "dmn";

    private DmnDiagram()
    {
    }

    public DmnDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public DmnDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
