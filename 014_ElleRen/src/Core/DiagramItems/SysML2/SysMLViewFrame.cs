using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 view frame: the frame that holds what a view shows. It has no
/// details of its own.
/// </summary>
public class SysMLViewFrame : ModelElement<ConcreteSysMLViewFrame>
{
    public override string TypeName => "sysml2-view-frame";

    public override bool IsContainer => true;

    public SysMLViewFrame()
    {
    }

    public SysMLViewFrame(Project project, string name) : base(project, name)
    {
    }

    public SysMLViewFrame(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLViewFrame CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLViewFrame(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
