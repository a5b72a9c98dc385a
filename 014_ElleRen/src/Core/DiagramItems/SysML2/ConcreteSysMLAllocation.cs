namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of an allocation usage drawn as a usage node (as a line it is a ConcreteSysMLAllocationRelationship).
/// </summary>
public class ConcreteSysMLAllocation : ConcreteSysMLUsageNode<SysMLAllocationUsage>
{
    public ConcreteSysMLAllocation()
    {
    }

    public ConcreteSysMLAllocation(SysMLAllocationUsage item) : base(item)
    {
    }

    public ConcreteSysMLAllocation(SysMLAllocationUsage item, RectangleF bounds) : base(item, bounds)
    {
    }
}
