using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of the relationship of an occurrence and one of its portions (a timeslice or a
/// snapshot, SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLPortionRelationship : AbstractRelation<ConcreteSysMLPortionRelationship>
{
    public override string TypeName => "sysml2-portion-relationship";

    public override bool HasStereotypes => true;

    public SysMLPortionRelationship()
    {
    }

    public SysMLPortionRelationship(Project project, string name) : base(project, name)
    {
    }

    public SysMLPortionRelationship(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLPortionRelationship CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLPortionRelationship(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
