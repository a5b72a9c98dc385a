/*
 * Defines a SysML 1 unit that keeps no state beyond its base element. It is drawn as a
 * ConcreteSysMLUnit at the given bounds.
 */
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML;

/// <summary>
/// Model element of a SysML 1 unit; it saves nothing of its own.
/// </summary>
[Obsolete]
public class SysMLUnit : ModelElement<ConcreteSysMLUnit>, ISysMLEntity
{
    public override string TypeName => "sysml-unit";

    protected SysMLUnit()
    {
    }

    public SysMLUnit(Project project, string name) : base(project, name)
    {
    }

    public SysMLUnit(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLUnit CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLUnit(this, bounds);
    }

    /// <summary>
    /// This is empty, as is the matching load, since the unit has no fields of its own to store.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
