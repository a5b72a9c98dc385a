namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of a calculation usage, drawn as a usage node.
/// </summary>
public class ConcreteSysMLCalculation : ConcreteSysMLUsageNode<SysMLCalculationUsage>
{
    public ConcreteSysMLCalculation()
    {
    }

    public ConcreteSysMLCalculation(SysMLCalculationUsage item) : base(item)
    {
    }

    public ConcreteSysMLCalculation(SysMLCalculationUsage item, RectangleF bounds) : base(item, bounds)
    {
    }
}
