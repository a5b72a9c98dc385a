using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.MultiPartElements;

namespace ElleRen.Core.DiagramItems.SysML;

/// <summary>
/// Diagram shape of a SysML 1 quantity kind, drawn as an entity with its name.
/// </summary>
[Obsolete]
public class ConcreteSysMLQuantityKind : ConcreteEntity<SysMLQuantityKind>
{
    protected ConcreteSysMLQuantityKind()
    {
    }

    public ConcreteSysMLQuantityKind(SysMLQuantityKind item) : base(item)
    {
    }

    public ConcreteSysMLQuantityKind(SysMLQuantityKind item, RectangleF bounds) : base(item, bounds)
    {
    }

    /// <summary>
    /// The shape has no details beyond the element's.
    /// </summary>
    public override void SaveDetails(SimXmlWriter xw)
    {
    }
}
