using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 join node, where concurrent flows meet. It has no details of its own.
/// </summary>
public class SysMLJoinNode : ModelElement<ConcreteSysMLJoinNode>
{
    public override string TypeName => "sysml2-join";

    public SysMLJoinNode()
    {
    }

    public SysMLJoinNode(Project project, string name) : base(project, name)
    {
    }

    public SysMLJoinNode(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLJoinNode CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLJoinNode(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
