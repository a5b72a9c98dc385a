/*
 * Wraps an ExternalOutputEvent item as a serializable diagram node; each public constructor
 * forwards its arguments to ConcreteNode.
 */
using System;

namespace ElleRen.Core.DiagramItems.BehaviorTrees;

[Serializable]
public class ConcreteExternalOutputEvent : ConcreteNode<ConcreteExternalOutputEvent, ExternalOutputEvent>
{
    protected ConcreteExternalOutputEvent()
    {
    }

    public ConcreteExternalOutputEvent(ExternalOutputEvent item)
        : base(item)
    {
    }

    /// <summary>
    /// The bounds rectangle goes straight to the base constructor, along with the item.
    /// </summary>
    public ConcreteExternalOutputEvent(ExternalOutputEvent item, System.Drawing.RectangleF bounds)
        : base(item, bounds)
    {
    }
}
