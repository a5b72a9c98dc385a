using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of an interface connection between two ports (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLInterfaceConnection : AbstractRelation<ConcreteSysMLInterfaceConnection>
{
    public override string TypeName => "sysml2-interface-connection";

    public SysMLInterfaceConnection()
    {
    }

    public SysMLInterfaceConnection(Project project, string name) : base(project, name)
    {
    }

    public SysMLInterfaceConnection(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override bool HasStereotypes => true;

    public override ConcreteSysMLInterfaceConnection CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLInterfaceConnection(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
