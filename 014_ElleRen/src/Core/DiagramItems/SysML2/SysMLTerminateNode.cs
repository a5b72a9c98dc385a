using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 terminate node, which ends the occurrence. It has no details of its own.
/// </summary>
public class SysMLTerminateNode : ModelElement<ConcreteSysMLTerminateNode>
{
    public override string TypeName => "sysml2-terminate";

    public SysMLTerminateNode()
    {
    }

    public SysMLTerminateNode(Project project, string name) : base(project, name)
    {
    }

    public SysMLTerminateNode(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLTerminateNode CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLTerminateNode(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
