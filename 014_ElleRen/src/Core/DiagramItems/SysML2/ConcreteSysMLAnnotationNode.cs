using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Base class of the SysML v2 annotation nodes (comments, textual representations).
/// </summary>
public abstract class ConcreteSysMLAnnotationNode<T> : ConcreteSysMLGeneralNode<T>, IConcreteSysMLAnnotationNode where T : class, IModelElement
{
    protected ConcreteSysMLAnnotationNode()
    {
    }

    protected ConcreteSysMLAnnotationNode(T item) : base(item)
    {
    }

    protected ConcreteSysMLAnnotationNode(T item, RectangleF bounds) : base(item, bounds)
    {
    }
}
