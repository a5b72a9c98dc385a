/*
 * Defines a SysML 1 bound reference that carries only what its base element holds. Its diagram
 * shape is built at the given bounds.
 */
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML;

/// <summary>
/// Model element of a SysML 1 bound reference; it saves nothing of its own.
/// </summary>
[Obsolete]
public class SysMLBoundReference : ModelElement<ConcreteSysMLBoundReference>, ISysMLEntity
{
    public override string TypeName => "sysml-bound-reference";

    protected SysMLBoundReference()
    {
    }

    public SysMLBoundReference(Project project, string name) : base(project, name)
    {
    }

    public SysMLBoundReference(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLBoundReference CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLBoundReference(this, bounds);
    }

    /// <summary>
    /// Nothing of its own is written, so SetDetailsFromXElement below has nothing to read back.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
