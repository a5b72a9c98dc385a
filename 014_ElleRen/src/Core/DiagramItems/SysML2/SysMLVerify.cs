using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of the verification of a requirement by a verification case (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLVerify : AbstractRelation<ConcreteSysMLVerify>
{
    public override string TypeName => "sysml2-verify";

    public SysMLVerify()
    {
    }

    public SysMLVerify(Project project, string name) : base(project, name)
    {
    }

    public SysMLVerify(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override bool HasStereotypes => true;

    public override ConcreteSysMLVerify CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLVerify(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
