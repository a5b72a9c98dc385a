using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Base of the SysML v2 relationships between namespaces and their members (memberships,
/// imports, assume, require and include relationships), drawn as lines.
/// </summary>
public abstract class SysMLGeneralRelationship<T> : AbstractRelation<T> where T : class, IConcreteDiagramElement
{
    public override bool HasStereotypes => true;

    protected SysMLGeneralRelationship()
    {
    }

    protected SysMLGeneralRelationship(Project project, string name) : base(project, name)
    {
    }

    protected SysMLGeneralRelationship(Project project, string name, string id) : base(project, name, id)
    {
    }
}
