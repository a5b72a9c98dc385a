using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a subclassification of a classifier (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLSubclassification : SysMLTypeRelationship<ConcreteSysMLSubclassification>
{
    public override string TypeName => "sysml2-subclassification";

    public SysMLSubclassification()
    {
    }

    public SysMLSubclassification(Project project, string name) : base(project, name)
    {
    }

    public SysMLSubclassification(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLSubclassification CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLSubclassification(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
