using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of the dot that joins the ends of an n-ary connection. It has no details of its own.
/// </summary>
public class SysMLNaryDot : ModelElement<ConcreteSysMLNaryDot>
{
    public override string TypeName => "sysml2-nary";

    public SysMLNaryDot()
    {
    }

    public SysMLNaryDot(Project project, string name) : base(project, name)
    {
    }

    public SysMLNaryDot(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLNaryDot CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLNaryDot(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
