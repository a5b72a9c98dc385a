/*
 * Wraps an ExternalInputEvent item as a serializable diagram node; each public constructor
 * forwards its arguments to ConcreteNode.
 */
using System;

namespace ElleRen.Core.DiagramItems.BehaviorTrees;

[Serializable]
public class ConcreteExternalInputEvent : ConcreteNode<ConcreteExternalInputEvent, ExternalInputEvent>
{
    protected ConcreteExternalInputEvent()
    {
    }

    public ConcreteExternalInputEvent(ExternalInputEvent item)
        : base(item)
    {
    }

    /// <summary>
    /// The bounds rectangle goes straight to the base constructor, along with the item.
    /// </summary>
    public ConcreteExternalInputEvent(ExternalInputEvent item, System.Drawing.RectangleF bounds)
        : base(item, bounds)
    {
    }
}
