using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML;

/// <summary>
/// Model element of a SysML 1 data type; it saves nothing of its own.
/// </summary>
[Obsolete]
public class SysMLDataType : ModelElement<ConcreteSysMLDataType>, ISysMLEntity
{
    public override string TypeName => "sysml-data-type";

    protected SysMLDataType()
    {
    }

    public SysMLDataType(Project project, string name) : base(project, name)
    {
    }

    public SysMLDataType(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLDataType CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLDataType(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
