namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of a view frame: a node that holds the elements the view shows.
/// </summary>
public class ConcreteSysMLViewFrame : ConcreteSysMLGeneralNode<SysMLViewFrame>
{
    public ConcreteSysMLViewFrame()
    {
    }

    public ConcreteSysMLViewFrame(SysMLViewFrame item) : base(item)
    {
    }

    public ConcreteSysMLViewFrame(SysMLViewFrame item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override bool IsContainer => true;
}
