using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of the done node of a SysML v2 action flow, where the action ends. It has no details of its own.
/// </summary>
public class SysMLDoneNode : ModelElement<ConcreteSysMLDoneNode>
{
    public override string TypeName => "sysml2-done";

    public SysMLDoneNode()
    {
    }

    public SysMLDoneNode(Project project, string name) : base(project, name)
    {
    }

    public SysMLDoneNode(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLDoneNode CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLDoneNode(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
