/*
 * Shape of an ArchPrinciple built entirely by ConcreteArchElement: the constructors forward item
 * and optional bounds, and unlike the behaviour shapes it does not override IsRounded.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchPrinciple.
/// </summary>
[Serializable]
public class ConcreteArchPrinciple : ConcreteArchElement<ArchPrinciple>
{
    protected ConcreteArchPrinciple()
    {
    }

    public ConcreteArchPrinciple(ArchPrinciple item) : base(item)
    {
    }

    public ConcreteArchPrinciple(ArchPrinciple item, RectangleF bounds) : base(item, bounds)
    {
    }
}
