using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.DiagramItems.SysML;

/// <summary>
/// Diagram shape of a SysML 1 requirement, drawn as an entity with its name.
/// </summary>
[Obsolete]
public class ConcreteSysMLRequirement : ConcreteEntity<SysMLRequirement>
{
    protected ConcreteSysMLRequirement()
    {
    }

    public ConcreteSysMLRequirement(SysMLRequirement item) : base(item)
    {
    }

    public ConcreteSysMLRequirement(SysMLRequirement item, RectangleF bounds) : base(item, bounds)
    {
    }

    /// <summary>
    /// The shape has no details beyond the element's.
    /// </summary>
    public override void SaveDetails(SimXmlWriter xw)
    {
    }
}
