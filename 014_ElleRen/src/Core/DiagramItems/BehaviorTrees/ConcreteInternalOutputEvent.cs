/*
 * Wraps an InternalOutputEvent item as a serializable diagram node; each public constructor
 * forwards its arguments to ConcreteNode.
 */
using System;

namespace ElleRen.Core.DiagramItems.BehaviorTrees;

[Serializable]
public class ConcreteInternalOutputEvent : ConcreteNode<ConcreteInternalOutputEvent, InternalOutputEvent>
{
    protected ConcreteInternalOutputEvent()
    {
    }

    public ConcreteInternalOutputEvent(InternalOutputEvent item)
        : base(item)
    {
    }

    /// <summary>
    /// The bounds rectangle goes straight to the base constructor, along with the item.
    /// </summary>
    public ConcreteInternalOutputEvent(InternalOutputEvent item, System.Drawing.RectangleF bounds)
        : base(item, bounds)
    {
    }
}
