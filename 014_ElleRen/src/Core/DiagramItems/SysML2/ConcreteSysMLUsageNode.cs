using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Base class of the SysML v2 usage nodes (parts, items, interfaces, occurrences, requirements ...).
/// </summary>
public abstract class ConcreteSysMLUsageNode<T> : ConcreteSysMLTypeNode<T> where T : class, IModelElement
{
    protected ConcreteSysMLUsageNode()
    {
    }

    protected ConcreteSysMLUsageNode(T item) : base(item)
    {
    }

    protected ConcreteSysMLUsageNode(T item, RectangleF bounds) : base(item, bounds)
    {
    }
}
