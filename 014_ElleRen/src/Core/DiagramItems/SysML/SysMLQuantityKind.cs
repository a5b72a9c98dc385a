/*
 * Defines a SysML 1 quantity kind with no state of its own. CreateTypedDiagramElement draws it as
 * a ConcreteSysMLQuantityKind entity at the given bounds.
 */
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML;

/// <summary>
/// Model element of a SysML 1 quantity kind; it saves nothing of its own.
/// </summary>
[Obsolete]
public class SysMLQuantityKind : ModelElement<ConcreteSysMLQuantityKind>, ISysMLEntity
{
    public override string TypeName => "sysml-quantity-kind";

    protected SysMLQuantityKind()
    {
    }

    public SysMLQuantityKind(Project project, string name) : base(project, name)
    {
    }

    public SysMLQuantityKind(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLQuantityKind CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLQuantityKind(this, bounds);
    }

    /// <summary>
    /// Nothing is written here and SetDetailsFromXElement reads nothing, so the two stay in step
    /// with no detail data.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
