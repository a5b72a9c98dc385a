namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of an asserted constraint usage, drawn as a usage node.
/// </summary>
public class ConcreteSysMLAssertConstraint : ConcreteSysMLUsageNode<SysMLAssertConstraintUsage>
{
    public ConcreteSysMLAssertConstraint()
    {
    }

    public ConcreteSysMLAssertConstraint(SysMLAssertConstraintUsage item) : base(item)
    {
    }

    public ConcreteSysMLAssertConstraint(SysMLAssertConstraintUsage item, RectangleF bounds) : base(item, bounds)
    {
    }
}
