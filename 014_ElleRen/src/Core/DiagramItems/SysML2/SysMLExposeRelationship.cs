using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of the exposure of an element by a view (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLExposeRelationship : AbstractRelation<ConcreteSysMLExposeRelationship>
{
    public override string TypeName => "sysml2-expose";

    public SysMLExposeRelationship()
    {
    }

    public SysMLExposeRelationship(Project project, string name) : base(project, name)
    {
    }

    public SysMLExposeRelationship(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override bool HasStereotypes => true;

    public override ConcreteSysMLExposeRelationship CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLExposeRelationship(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
