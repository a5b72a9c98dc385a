using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other;

/// <summary>
/// The diagram kind saved as "tutorial"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class TutorialDiagram : Diagram
{
    public override string TypeName => "tutorial";

    private TutorialDiagram()
    {
    }

    public TutorialDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public TutorialDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
