/*
 * Shape for an ArchGoal; its three constructors only forward to ConcreteArchElement, so every
 * drawing and layout rule comes from that base.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchGoal.
/// </summary>
[Serializable]
public class ConcreteArchGoal : ConcreteArchElement<ArchGoal>
{
    protected ConcreteArchGoal()
    {
    }

    public ConcreteArchGoal(ArchGoal item) : base(item)
    {
    }

    public ConcreteArchGoal(ArchGoal item, RectangleF bounds) : base(item, bounds)
    {
    }
}
