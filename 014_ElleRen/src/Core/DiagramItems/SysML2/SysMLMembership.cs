using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a membership of an element in a namespace (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLMembership : AbstractRelation<ConcreteSysMLMembership>
{
    public override string TypeName => "sysml2-membership";

    public SysMLMembership()
    {
    }

    public SysMLMembership(Project project, string name) : base(project, name)
    {
    }

    public SysMLMembership(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override bool HasStereotypes => true;

    public override ConcreteSysMLMembership CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLMembership(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
