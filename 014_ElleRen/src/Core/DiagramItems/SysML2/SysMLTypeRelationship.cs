using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Base of the SysML v2 relationships between types and features (feature memberships,
/// subclassification, subsetting, redefinition), drawn as lines.
/// </summary>
public abstract class SysMLTypeRelationship<T> : AbstractRelation<T> where T : class, IConcreteDiagramElement
{
    public override bool HasStereotypes => true;

    protected SysMLTypeRelationship()
    {
    }

    protected SysMLTypeRelationship(Project project, string name) : base(project, name)
    {
    }

    protected SysMLTypeRelationship(Project project, string name, string id) : base(project, name, id)
    {
    }
}

/// <summary>
/// Model element of a plain type relationship; it saves nothing of its own.
/// </summary>
public class SysMLTypeRelationship : SysMLTypeRelationship<ConcreteSysMLTypeRelationship>
{
    public override string TypeName => "sysml2-type-relationship";

    public SysMLTypeRelationship()
    {
    }

    public SysMLTypeRelationship(Project project, string name) : base(project, name)
    {
    }

    public SysMLTypeRelationship(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLTypeRelationship CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLTypeRelationship(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
