namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of a viewpoint usage, drawn as a usage node.
/// </summary>
public class ConcreteSysMLViewpoint : ConcreteSysMLUsageNode<SysMLViewpointUsage>
{
    public ConcreteSysMLViewpoint()
    {
    }

    public ConcreteSysMLViewpoint(SysMLViewpointUsage item) : base(item)
    {
    }

    public ConcreteSysMLViewpoint(SysMLViewpointUsage item, RectangleF bounds) : base(item, bounds)
    {
    }
}
