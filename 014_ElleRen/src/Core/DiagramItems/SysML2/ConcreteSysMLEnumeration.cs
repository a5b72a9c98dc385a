namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of an enumeration usage, drawn as a usage node.
/// </summary>
public class ConcreteSysMLEnumeration : ConcreteSysMLUsageNode<SysMLEnumerationUsage>
{
    public ConcreteSysMLEnumeration()
    {
    }

    public ConcreteSysMLEnumeration(SysMLEnumerationUsage item) : base(item)
    {
    }

    public ConcreteSysMLEnumeration(SysMLEnumerationUsage item, RectangleF bounds) : base(item, bounds)
    {
    }
}
