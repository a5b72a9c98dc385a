using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 merge node, where alternative flows meet. It has no details of its own.
/// </summary>
public class SysMLMergeNode : ModelElement<ConcreteSysMLMergeNode>
{
    public override string TypeName => "sysml2-merge";

    public SysMLMergeNode()
    {
    }

    public SysMLMergeNode(Project project, string name) : base(project, name)
    {
    }

    public SysMLMergeNode(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLMergeNode CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLMergeNode(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
