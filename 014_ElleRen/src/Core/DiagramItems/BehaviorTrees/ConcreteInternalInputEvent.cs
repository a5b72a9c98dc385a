/*
 * Wraps an InternalInputEvent item as a serializable diagram node; each public constructor
 * forwards its arguments to ConcreteNode.
 */
using System;

namespace ElleRen.Core.DiagramItems.BehaviorTrees;

[Serializable]
public class ConcreteInternalInputEvent : ConcreteNode<ConcreteInternalInputEvent, InternalInputEvent>
{
    protected ConcreteInternalInputEvent()
    {
    }

    public ConcreteInternalInputEvent(InternalInputEvent item)
        : base(item)
    {
    }

    /// <summary>
    /// The bounds rectangle goes straight to the base constructor, along with the item.
    /// </summary>
    public ConcreteInternalInputEvent(InternalInputEvent item, System.Drawing.RectangleF bounds)
        : base(item, bounds)
    {
    }
}
