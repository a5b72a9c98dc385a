/*
 * Shape of an ArchValue with no behaviour of its own: the constructors forward item and optional
 * bounds to ConcreteArchElement, and IsRounded is not overridden.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchValue.
/// </summary>
[Serializable]
public class ConcreteArchValue : ConcreteArchElement<ArchValue>
{
    protected ConcreteArchValue()
    {
    }

    public ConcreteArchValue(ArchValue item) : base(item)
    {
    }

    public ConcreteArchValue(ArchValue item, RectangleF bounds) : base(item, bounds)
    {
    }
}
