using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a dependency of a client on a supplier (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLDependency : AbstractRelation<ConcreteSysMLDependency>
{
    public override string TypeName => "sysml2-dependency";

    public SysMLDependency()
    {
    }

    public SysMLDependency(Project project, string name) : base(project, name)
    {
    }

    public SysMLDependency(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override bool HasStereotypes => true;

    public override ConcreteSysMLDependency CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLDependency(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
