using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML;

/// <summary>
/// Model element of a SysML 1 item flow along a connector; it saves nothing of its own.
/// </summary>
[Obsolete]
public class SysMLItemFlow : AbstractRelation<ConcreteSysMLItemFlow>
{
    public override string TypeName => "sysml-item-flow";

    protected SysMLItemFlow()
    {
    }

    public SysMLItemFlow(Project project, string name) : base(project, name)
    {
    }

    public SysMLItemFlow(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLItemFlow CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLItemFlow(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
