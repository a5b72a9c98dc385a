namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of a constraint usage, drawn as a usage node.
/// </summary>
public class ConcreteSysMLConstraint : ConcreteSysMLUsageNode<SysMLConstraintUsage>
{
    public ConcreteSysMLConstraint()
    {
    }

    public ConcreteSysMLConstraint(SysMLConstraintUsage item) : base(item)
    {
    }

    public ConcreteSysMLConstraint(SysMLConstraintUsage item, RectangleF bounds) : base(item, bounds)
    {
    }
}
