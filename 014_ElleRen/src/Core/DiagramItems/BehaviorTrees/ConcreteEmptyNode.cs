/*
 * Wraps an EmptyNode item as a serializable diagram node, handing the item and, optionally, its
 * bounding rectangle to ConcreteNode.
 */
using System;

namespace ElleRen.Core.DiagramItems.BehaviorTrees;

[Serializable]
public class ConcreteEmptyNode : ConcreteNode<ConcreteEmptyNode, EmptyNode>
{
    protected ConcreteEmptyNode()
    {
    }

    public ConcreteEmptyNode(EmptyNode item)
        : base(item)
    {
    }

    public ConcreteEmptyNode(EmptyNode item, System.Drawing.RectangleF bounds)
        : base(item, bounds)
    {
    }
}
