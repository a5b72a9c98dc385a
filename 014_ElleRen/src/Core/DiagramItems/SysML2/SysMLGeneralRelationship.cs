using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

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

/// <summary>
/// Model element of a plain general relationship; it saves nothing of its own.
/// </summary>
public class SysMLGeneralRelationship : SysMLGeneralRelationship<ConcreteSysMLGeneralRelationship>
{
    public override string TypeName => "sysml2-general-relationship";

    public SysMLGeneralRelationship()
    {
    }

    public SysMLGeneralRelationship(Project project, string name) : base(project, name)
    {
    }

    public SysMLGeneralRelationship(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLGeneralRelationship CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLGeneralRelationship(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
