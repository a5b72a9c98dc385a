using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a reference subsetting of a feature (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLReferenceSubsetting : SysMLTypeRelationship<ConcreteSysMLReferenceSubsetting>
{
    public override string TypeName => "sysml2-ref-subsetting";

    public SysMLReferenceSubsetting()
    {
    }

    public SysMLReferenceSubsetting(Project project, string name) : base(project, name)
    {
    }

    public SysMLReferenceSubsetting(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLReferenceSubsetting CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLReferenceSubsetting(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
