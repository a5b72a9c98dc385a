/*
 * Wraps a Guard item as a serializable diagram node, forwarding the item and optional bounds to
 * ConcreteNode.
 */
using System;

namespace ElleRen.Core.DiagramItems.BehaviorTrees;

[Serializable]
public class ConcreteGuard : ConcreteNode<ConcreteGuard, Guard>
{
    protected ConcreteGuard()
    {
    }

    public ConcreteGuard(Guard item)
        : base(item)
    {
    }

    public ConcreteGuard(Guard item, System.Drawing.RectangleF bounds)
        : base(item, bounds)
    {
    }
}
