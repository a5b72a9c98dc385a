using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other;

/// <summary>
/// The diagram kind saved as "petri-net"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class PetriNetDiagram : Diagram
{
    public override string TypeName => "petri-net";

    private PetriNetDiagram()
    {
    }

    public PetriNetDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public PetriNetDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
