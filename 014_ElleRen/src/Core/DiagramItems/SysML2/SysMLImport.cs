using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of an import of an element into a namespace (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLImport : AbstractRelation<ConcreteSysMLImport>
{
    public override string TypeName => "sysml2-import";

    public SysMLImport()
    {
    }

    public SysMLImport(Project project, string name) : base(project, name)
    {
    }

    public SysMLImport(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override bool HasStereotypes => true;

    public override ConcreteSysMLImport CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLImport(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
