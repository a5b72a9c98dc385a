namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of an accept action usage, drawn as an action.
/// </summary>
public class ConcreteSysMLAcceptActionUsage : ConcreteSysMLAction<SysMLAcceptActionUsage>
{
    public ConcreteSysMLAcceptActionUsage()
    {
    }

    public ConcreteSysMLAcceptActionUsage(SysMLAcceptActionUsage item) : base(item)
    {
    }

    public ConcreteSysMLAcceptActionUsage(SysMLAcceptActionUsage item, RectangleF bounds) : base(item, bounds)
    {
    }
}
