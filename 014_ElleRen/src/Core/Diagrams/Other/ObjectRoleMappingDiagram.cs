using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other;

/// <summary>
/// The diagram kind saved as "orm"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class ObjectRoleMappingDiagram : Diagram
{
    public override string TypeName => "orm";

    private ObjectRoleMappingDiagram()
    {
    }

    public ObjectRoleMappingDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public ObjectRoleMappingDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
