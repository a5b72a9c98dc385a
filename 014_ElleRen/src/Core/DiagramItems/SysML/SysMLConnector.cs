using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML;

/// <summary>
/// Model element of a SysML 1 connector between parts or ports; it saves nothing of its own.
/// </summary>
[Obsolete]
public class SysMLConnector : AbstractRelation<ConcreteSysMLConnector>
{
    public override string TypeName => "sysml-connector";

    protected SysMLConnector()
    {
    }

    public SysMLConnector(Project project, string name) : base(project, name)
    {
    }

    public SysMLConnector(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLConnector CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLConnector(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
