using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML;

/// <summary>
/// Model element of a SysML 1 value type; it saves nothing of its own.
/// </summary>
[Obsolete]
public class SysMLValueType : ModelElement<ConcreteSysMLValueType>, ISysMLEntity
{
    public override string TypeName => "sysml-value-type";

    protected SysMLValueType()
    {
    }

    public SysMLValueType(Project project, string name) : base(project, name)
    {
    }

    public SysMLValueType(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLValueType CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLValueType(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
