using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a redefinition of a feature (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLRedefinition : SysMLTypeRelationship<ConcreteSysMLRedefinition>
{
    public override string TypeName => "sysml2-redefinition";

    public SysMLRedefinition()
    {
    }

    public SysMLRedefinition(Project project, string name) : base(project, name)
    {
    }

    public SysMLRedefinition(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLRedefinition CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLRedefinition(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
