using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other;

/// <summary>
/// The diagram kind saved as "user-story-map"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class UserStoryMap : Diagram
{
    public override string TypeName => "user-story-map";

    private UserStoryMap()
    {
    }

    public UserStoryMap(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public UserStoryMap(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
