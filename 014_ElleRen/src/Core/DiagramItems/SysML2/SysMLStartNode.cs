using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of the start of a SysML v2 action flow. It has no details of its own.
/// </summary>
public class SysMLStartNode : ModelElement<ConcreteSysMLStartNode>
{
    public override string TypeName => "sysml2-start";

    public SysMLStartNode()
    {
    }

    public SysMLStartNode(Project project, string name) : base(project, name)
    {
    }

    public SysMLStartNode(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLStartNode CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLStartNode(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
