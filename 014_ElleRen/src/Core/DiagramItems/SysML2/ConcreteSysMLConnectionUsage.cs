namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of a connection usage drawn as a usage node (as a line it is a ConcreteSysMLConnection).
/// </summary>
public class ConcreteSysMLConnectionUsage : ConcreteSysMLUsageNode<SysMLConnectionUsage>
{
    public ConcreteSysMLConnectionUsage()
    {
    }

    public ConcreteSysMLConnectionUsage(SysMLConnectionUsage item) : base(item)
    {
    }

    public ConcreteSysMLConnectionUsage(SysMLConnectionUsage item, RectangleF bounds) : base(item, bounds)
    {
    }
}
