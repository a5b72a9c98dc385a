using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of an allocation of one element to another (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLAllocationUsage : AbstractRelation<ConcreteSysMLAllocationRelationship>
{
    public override string TypeName => "sysml2-allocation";

    public SysMLAllocationUsage()
    {
    }

    public SysMLAllocationUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLAllocationUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override bool HasStereotypes => true;

    public override ConcreteSysMLAllocationRelationship CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLAllocationRelationship(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
