using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 part definition, the type of part usages. It has no details of
/// its own beyond what the base class saves.
/// </summary>
public class SysMLPartDefinition : ModelElement<ConcreteSysMLPartDefinition>
{
    public override string TypeName => "sysml2-part-df";
    public override bool HasStereotypes => true;

    public SysMLPartDefinition()
    {
    }

    public SysMLPartDefinition(Project project, string name) : base(project, name)
    {
    }

    public SysMLPartDefinition(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLPartDefinition CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLPartDefinition(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
