namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram line of an allocation of one element to another, labelled «allocate».
/// </summary>
public class ConcreteSysMLAllocationRelationship : ConcreteSysMLLine<SysMLAllocationUsage>
{
    public ConcreteSysMLAllocationRelationship()
    {
    }

    public ConcreteSysMLAllocationRelationship(SysMLAllocationUsage item) : base(item)
    {
    }

    protected override bool IsDirected => true;

    public override string GetRelationText()
    {
        return "«allocate»";
    }
}
