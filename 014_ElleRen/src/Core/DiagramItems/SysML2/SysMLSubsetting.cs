using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a subsetting of a feature (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLSubsetting : SysMLTypeRelationship<ConcreteSysMLSubsetting>
{
    public override string TypeName => "sysml2-subsetting";

    public SysMLSubsetting()
    {
    }

    public SysMLSubsetting(Project project, string name) : base(project, name)
    {
    }

    public SysMLSubsetting(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLSubsetting CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLSubsetting(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
