using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a succession: the target occurrence follows the source (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLSuccessionAsUsage : AbstractRelation<ConcreteSysMLSuccession>
{
    public override string TypeName => "sysml2-succession";

    public SysMLSuccessionAsUsage()
    {
    }

    public SysMLSuccessionAsUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLSuccessionAsUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override bool HasStereotypes => true;

    public override ConcreteSysMLSuccession CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLSuccession(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
