using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of the link of an n-ary dependency to one of its suppliers (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLDependencySupplierLink : AbstractRelation<ConcreteSysMLDependencySupplierLink>
{
    public override string TypeName => "sysml2-dependency-supplier-link";

    public SysMLDependencySupplierLink()
    {
    }

    public SysMLDependencySupplierLink(Project project, string name) : base(project, name)
    {
    }

    public SysMLDependencySupplierLink(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override bool HasStereotypes => true;

    public override ConcreteSysMLDependencySupplierLink CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLDependencySupplierLink(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
