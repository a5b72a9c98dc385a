using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram line of the ownership of a usage by its owner.
/// </summary>
public class ConcreteSysMLUsageRelationship : ConcreteRelation<SysMLUsageRelationship>
{
    public ConcreteSysMLUsageRelationship()
    {
    }

    public ConcreteSysMLUsageRelationship(SysMLUsageRelationship item) : base(item)
    {
    }

    public override string GetRelationText()
    {
        return "";
    }
}
