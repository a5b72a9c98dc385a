using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.MultiPartElements;

namespace ElleRen.Core.DiagramItems.SysML;

/// <summary>
/// Diagram shape of a SysML 1 bound reference, drawn as an entity with its name.
/// </summary>
[Obsolete]
public class ConcreteSysMLBoundReference : ConcreteEntity<SysMLBoundReference>
{
    protected ConcreteSysMLBoundReference()
    {
    }

    public ConcreteSysMLBoundReference(SysMLBoundReference item) : base(item)
    {
    }

    public ConcreteSysMLBoundReference(SysMLBoundReference item, RectangleF bounds) : base(item, bounds)
    {
    }

    /// <summary>
    /// The shape has no details beyond the element's.
    /// </summary>
    public override void SaveDetails(SimXmlWriter xw)
    {
    }
}
