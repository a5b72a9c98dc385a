using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of the link of an annotation (comment, documentation) to the element it is about (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLAnnotationLink : AbstractRelation<ConcreteSysMLAnnotationLink>
{
    public override string TypeName => "sysml2-annotation-link";

    public SysMLAnnotationLink()
    {
    }

    public SysMLAnnotationLink(Project project, string name) : base(project, name)
    {
    }

    public SysMLAnnotationLink(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override bool HasStereotypes => true;

    public override ConcreteSysMLAnnotationLink CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLAnnotationLink(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
