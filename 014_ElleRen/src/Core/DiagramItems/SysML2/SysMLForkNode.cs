using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 fork node, where a flow splits into concurrent flows. It has no details of its own.
/// </summary>
public class SysMLForkNode : ModelElement<ConcreteSysMLForkNode>
{
    public override string TypeName => "sysml2-fork";

    public SysMLForkNode()
    {
    }

    public SysMLForkNode(Project project, string name) : base(project, name)
    {
    }

    public SysMLForkNode(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLForkNode CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLForkNode(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
