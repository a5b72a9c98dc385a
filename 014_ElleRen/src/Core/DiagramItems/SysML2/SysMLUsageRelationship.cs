using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of the ownership of a usage by its owner (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLUsageRelationship : AbstractRelation<ConcreteSysMLUsageRelationship>
{
    public override string TypeName => "sysml2-usage";

    public SysMLUsageRelationship()
    {
    }

    public SysMLUsageRelationship(Project project, string name) : base(project, name)
    {
    }

    public SysMLUsageRelationship(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override bool HasStereotypes => true;

    public override ConcreteSysMLUsageRelationship CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLUsageRelationship(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
