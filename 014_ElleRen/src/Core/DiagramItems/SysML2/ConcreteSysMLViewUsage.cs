namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of a view usage, drawn as a usage node.
/// </summary>
public class ConcreteSysMLViewUsage : ConcreteSysMLUsageNode<SysMLViewUsage>
{
    public ConcreteSysMLViewUsage()
    {
    }

    public ConcreteSysMLViewUsage(SysMLViewUsage item) : base(item)
    {
    }

    public ConcreteSysMLViewUsage(SysMLViewUsage item, RectangleF bounds) : base(item, bounds)
    {
    }
}
