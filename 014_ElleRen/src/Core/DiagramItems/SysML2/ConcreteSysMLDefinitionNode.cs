using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Base class of the SysML v2 definition nodes (part, item, port, state, requirement definitions ...).
/// </summary>
public abstract class ConcreteSysMLDefinitionNode<T> : ConcreteSysMLTypeNode<T> where T : class, IModelElement
{
    protected ConcreteSysMLDefinitionNode()
    {
    }

    protected ConcreteSysMLDefinitionNode(T item) : base(item)
    {
    }

    protected ConcreteSysMLDefinitionNode(T item, RectangleF bounds) : base(item, bounds)
    {
    }
}
