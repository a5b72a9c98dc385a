using System;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.BehaviorTrees;

/// <summary>
/// Diagram shape of a behavior tree node of model type TNode; TSelf is the shape class itself.
/// Drawing and layout are ConcreteNode's, which reads the node through INode.
/// </summary>
[Serializable]
public abstract class ConcreteNode<TSelf, TNode> : ConcreteNode
    where TSelf : ConcreteNode<TSelf, TNode>
    where TNode : ModelElement, INode
{
    protected ConcreteNode()
    {
    }

    public ConcreteNode(TNode item)
        : base(item)
    {
    }

    public ConcreteNode(TNode item, RectangleF bounds)
        : base(item, bounds)
    {
    }

    /// <summary>
    /// The node this shape shows, typed as TNode; storage stays in the base.
    /// </summary>
    public new TNode ModelElement
    {
        get { return base.ModelElement as TNode; }
        set { base.ModelElement = value; }
    }
}
