using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Base class of the SysML v2 action usages (send, assignment, loop, if-then actions, states).
/// </summary>
public abstract class ConcreteSysMLAction<T> : ConcreteSysMLUsageNode<T> where T : class, IModelElement
{
    protected ConcreteSysMLAction()
    {
    }

    protected ConcreteSysMLAction(T item) : base(item)
    {
    }

    protected ConcreteSysMLAction(T item, RectangleF bounds) : base(item, bounds)
    {
    }
}

/// <summary>
/// Action usage node, the element of the action tool.
/// </summary>
public class ConcreteSysMLAction : ConcreteSysMLAction<SysMLAction>
{
    public ConcreteSysMLAction()
    {
    }

    public ConcreteSysMLAction(SysMLAction item) : base(item)
    {
    }

    public ConcreteSysMLAction(SysMLAction item, RectangleF bounds) : base(item, bounds)
    {
    }
}
