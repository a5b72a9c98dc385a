using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 action usage. It has no details of
/// its own beyond what the base class saves.
/// </summary>
public class SysMLAction : ModelElement<ConcreteSysMLAction>
{
    public override string TypeName => "sysml2-action";
    public override bool HasStereotypes => true;

    public SysMLAction()
    {
    }

    public SysMLAction(Project project, string name) : base(project, name)
    {
    }

    public SysMLAction(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLAction CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLAction(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
