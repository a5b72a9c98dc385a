/*
 * Diagram shape for an ArchPlateau; both public constructors pass the item, and optionally its
 * bounds, unchanged to the ConcreteArchElement base without further setup.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchPlateau.
/// </summary>
[Serializable]
public class ConcreteArchPlateau : ConcreteArchElement<ArchPlateau>
{
    protected ConcreteArchPlateau()
    {
    }

    public ConcreteArchPlateau(ArchPlateau item) : base(item)
    {
    }

    public ConcreteArchPlateau(ArchPlateau item, RectangleF bounds) : base(item, bounds)
    {
    }
}
