/*
 * Wraps an Event item as a serializable diagram node, forwarding the item and optional bounds to
 * ConcreteNode.
 */
using System;

namespace ElleRen.Core.DiagramItems.BehaviorTrees;

[Serializable]
public class ConcreteEvent : ConcreteNode<ConcreteEvent, Event>
{
    protected ConcreteEvent()
    {
    }

    public ConcreteEvent(Event item)
        : base(item)
    {
    }

    public ConcreteEvent(Event item, System.Drawing.RectangleF bounds)
        : base(item, bounds)
    {
    }
}
