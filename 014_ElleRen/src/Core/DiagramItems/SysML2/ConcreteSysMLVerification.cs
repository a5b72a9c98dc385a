namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of a verification case usage, drawn as a usage node.
/// </summary>
public class ConcreteSysMLVerification : ConcreteSysMLUsageNode<SysMLVerificationCaseUsage>
{
    public ConcreteSysMLVerification()
    {
    }

    public ConcreteSysMLVerification(SysMLVerificationCaseUsage item) : base(item)
    {
    }

    public ConcreteSysMLVerification(SysMLVerificationCaseUsage item, RectangleF bounds) : base(item, bounds)
    {
    }
}
