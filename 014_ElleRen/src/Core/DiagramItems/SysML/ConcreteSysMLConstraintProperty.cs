using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.MultiPartElements;

namespace ElleRen.Core.DiagramItems.SysML;

/// <summary>
/// Diagram shape of a SysML 1 constraint property, drawn as an entity with its name.
/// </summary>
[Obsolete]
public class ConcreteSysMLConstraintProperty : ConcreteEntity<SysMLConstraintProperty>
{
    protected ConcreteSysMLConstraintProperty()
    {
    }

    public ConcreteSysMLConstraintProperty(SysMLConstraintProperty item) : base(item)
    {
    }

    public ConcreteSysMLConstraintProperty(SysMLConstraintProperty item, RectangleF bounds) : base(item, bounds)
    {
    }

    /// <summary>
    /// The shape has no details beyond the element's.
    /// </summary>
    public override void SaveDetails(SimXmlWriter xw)
    {
    }
}
