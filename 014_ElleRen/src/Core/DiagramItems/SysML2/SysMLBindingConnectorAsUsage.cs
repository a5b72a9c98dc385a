using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a binding connector: its two ends have equal values (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLBindingConnectorAsUsage : AbstractRelation<ConcreteSysMLBindingConnector>
{
    public override string TypeName => "sysml2-binding-connector";

    public SysMLBindingConnectorAsUsage()
    {
    }

    public SysMLBindingConnectorAsUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLBindingConnectorAsUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override bool HasStereotypes => true;

    public override ConcreteSysMLBindingConnector CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLBindingConnector(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
