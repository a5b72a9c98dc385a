using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Fmea;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other;

/// <summary>
/// The diagram kind saved as "fmea"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class FmeaDiagram : Diagram
{
    public override string TypeName => "fmea";

    private FmeaDiagram()
    {
    }

    public FmeaDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public FmeaDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    /// <summary>The failure modes whose shapes stand on this diagram, the rows of its analysis table.</summary>
    public List<FailureMode> FailureModes => AllElements.Select(x => x.ModelElement).OfType<FailureMode>().Distinct().ToList();
}
