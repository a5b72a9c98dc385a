namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of an attribute usage, drawn as a usage node.
/// </summary>
public class ConcreteSysMLAttribute : ConcreteSysMLUsageNode<SysMLAttributeUsage>
{
    public ConcreteSysMLAttribute()
    {
    }

    public ConcreteSysMLAttribute(SysMLAttributeUsage item) : base(item)
    {
    }

    public ConcreteSysMLAttribute(SysMLAttributeUsage item, RectangleF bounds) : base(item, bounds)
    {
    }
}
