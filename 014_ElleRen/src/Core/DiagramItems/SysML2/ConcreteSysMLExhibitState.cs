namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of an exhibited state usage, drawn as an action.
/// </summary>
public class ConcreteSysMLExhibitState : ConcreteSysMLAction<SysMLExhibitStateUsage>
{
    public ConcreteSysMLExhibitState()
    {
    }

    public ConcreteSysMLExhibitState(SysMLExhibitStateUsage item) : base(item)
    {
    }

    public ConcreteSysMLExhibitState(SysMLExhibitStateUsage item, RectangleF bounds) : base(item, bounds)
    {
    }
}
