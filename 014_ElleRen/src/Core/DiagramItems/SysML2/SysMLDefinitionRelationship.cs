using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of the typing of a usage by its definition (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLDefinitionRelationship : AbstractRelation<ConcreteSysMLDefinitionRelationship>
{
    public override string TypeName => "sysml2-definition";

    public SysMLDefinitionRelationship()
    {
    }

    public SysMLDefinitionRelationship(Project project, string name) : base(project, name)
    {
    }

    public SysMLDefinitionRelationship(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override bool HasStereotypes => true;

    public override ConcreteSysMLDefinitionRelationship CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLDefinitionRelationship(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
