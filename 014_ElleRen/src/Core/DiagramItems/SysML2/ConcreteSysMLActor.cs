namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of an actor of a case, drawn as a usage node.
/// </summary>
public class ConcreteSysMLActor : ConcreteSysMLUsageNode<SysMLActorMembership>
{
    public ConcreteSysMLActor()
    {
    }

    public ConcreteSysMLActor(SysMLActorMembership item) : base(item)
    {
    }

    public ConcreteSysMLActor(SysMLActorMembership item, RectangleF bounds) : base(item, bounds)
    {
    }
}
