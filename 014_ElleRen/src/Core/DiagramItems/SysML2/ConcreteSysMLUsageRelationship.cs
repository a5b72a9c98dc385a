namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram line of the ownership of a usage by its owner.
/// </summary>
public class ConcreteSysMLUsageRelationship : ConcreteSysMLLine<SysMLUsageRelationship>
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
