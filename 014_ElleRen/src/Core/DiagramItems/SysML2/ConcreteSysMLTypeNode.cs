/*
 * Abstract generic layer over the general SysML node for type elements; it adds no members and
 * only forwards the item and bounds to ConcreteSysMLGeneralNode.
 */
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// base class for all type nodes
/// </summary>
public abstract class ConcreteSysMLTypeNode<T> : ConcreteSysMLGeneralNode<T> where T : class, IModelElement
{
    protected ConcreteSysMLTypeNode()
    {
    }

    protected ConcreteSysMLTypeNode(T item) : base(item)
    {
    }

    protected ConcreteSysMLTypeNode(T item, RectangleF bounds) : base(item, bounds)
    {
    }
}
