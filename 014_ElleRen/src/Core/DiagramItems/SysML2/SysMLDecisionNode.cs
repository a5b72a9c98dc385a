using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 decision node, where one of several flows is taken. It has no details of its own.
/// </summary>
public class SysMLDecisionNode : ModelElement<ConcreteSysMLDecisionNode>
{
    public override string TypeName => "sysml2-decision";

    public SysMLDecisionNode()
    {
    }

    public SysMLDecisionNode(Project project, string name) : base(project, name)
    {
    }

    public SysMLDecisionNode(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLDecisionNode CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLDecisionNode(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
