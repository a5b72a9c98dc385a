using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML;

/// <summary>
/// Model element of a SysML 1 constraint property, the usage of a constraint block whose parameters sit on its border; it saves nothing of its own.
/// </summary>
[Obsolete]
public class SysMLConstraintProperty : ModelElement<ConcreteSysMLConstraintProperty>, ISysMLEntity
{
    public override string TypeName => "sysml-constraint-property";

    protected SysMLConstraintProperty()
    {
    }

    public SysMLConstraintProperty(Project project, string name) : base(project, name)
    {
    }

    public SysMLConstraintProperty(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override bool IsContainer => true;

    public override ConcreteSysMLConstraintProperty CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLConstraintProperty(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
