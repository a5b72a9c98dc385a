using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a flow connection that carries items from its source to its target (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLFlowConnection : AbstractRelation<ConcreteSysMLFlowConnection>
{
    public override string TypeName => "sysml2-flow-connection";

    public SysMLFlowConnection()
    {
    }

    public SysMLFlowConnection(Project project, string name) : base(project, name)
    {
    }

    public SysMLFlowConnection(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override bool HasStereotypes => true;

    public override ConcreteSysMLFlowConnection CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLFlowConnection(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
