namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of a concern usage, drawn as a usage node.
/// </summary>
public class ConcreteSysMLConcern : ConcreteSysMLUsageNode<SysMLConcernUsage>
{
    public ConcreteSysMLConcern()
    {
    }

    public ConcreteSysMLConcern(SysMLConcernUsage item) : base(item)
    {
    }

    public ConcreteSysMLConcern(SysMLConcernUsage item, RectangleF bounds) : base(item, bounds)
    {
    }
}
