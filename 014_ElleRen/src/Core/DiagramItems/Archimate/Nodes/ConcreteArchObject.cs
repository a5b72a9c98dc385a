/*
 * Diagram shape for an ArchObject; its public constructors forward the item and optional bounds to
 * ConcreteArchElement, and it leaves IsRounded at the base's setting.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchObject.
/// </summary>
[Serializable]
public class ConcreteArchObject : ConcreteArchElement<ArchObject>
{
    protected ConcreteArchObject()
    {
    }

    public ConcreteArchObject(ArchObject item) : base(item)
    {
    }

    public ConcreteArchObject(ArchObject item, RectangleF bounds) : base(item, bounds)
    {
    }
}
