using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of the framing of a concern by a requirement (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLFrameRelationship : AbstractRelation<ConcreteSysMLFrameRelationship>
{
    public override string TypeName => "sysml2-frame-relationship";

    public SysMLFrameRelationship()
    {
    }

    public SysMLFrameRelationship(Project project, string name) : base(project, name)
    {
    }

    public SysMLFrameRelationship(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override bool HasStereotypes => true;

    public override ConcreteSysMLFrameRelationship CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLFrameRelationship(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
