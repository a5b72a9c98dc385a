namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of a while-loop action, drawn as a loop action; its conditions are its compartments.
/// </summary>
public class ConcreteSysMLWhileLoopAction : ConcreteSysMLLoopAction<SysMLWhileLoopActionUsage>
{
    public ConcreteSysMLWhileLoopAction()
    {
    }

    public ConcreteSysMLWhileLoopAction(SysMLWhileLoopActionUsage item) : base(item)
    {
    }

    public ConcreteSysMLWhileLoopAction(SysMLWhileLoopActionUsage item, RectangleF bounds) : base(item, bounds)
    {
    }
}
