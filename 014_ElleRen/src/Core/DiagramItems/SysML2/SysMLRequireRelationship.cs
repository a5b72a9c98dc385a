using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of the require relationship of a requirement and its constraint (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLRequireRelationship : SysMLGeneralRelationship<ConcreteSysMLRequireRelationship>
{
    public override string TypeName => "sysml2-require-relationship";

    public SysMLRequireRelationship()
    {
    }

    public SysMLRequireRelationship(Project project, string name) : base(project, name)
    {
    }

    public SysMLRequireRelationship(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLRequireRelationship CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLRequireRelationship(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
