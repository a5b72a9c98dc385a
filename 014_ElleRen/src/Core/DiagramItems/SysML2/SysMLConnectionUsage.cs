using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a connection between two usages (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLConnectionUsage : AbstractRelation<ConcreteSysMLConnection>
{
    public override string TypeName => "sysml2-connection";

    public SysMLConnectionUsage()
    {
    }

    public SysMLConnectionUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLConnectionUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override bool HasStereotypes => true;

    public override ConcreteSysMLConnection CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLConnection(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
