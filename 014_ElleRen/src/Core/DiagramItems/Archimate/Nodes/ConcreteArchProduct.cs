/*
 * Diagram shape for an ArchProduct; its public constructors hand the item and optional bounds to
 * ConcreteArchElement, and it keeps the base's IsRounded value.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchProduct.
/// </summary>
[Serializable]
public class ConcreteArchProduct : ConcreteArchElement<ArchProduct>
{
    protected ConcreteArchProduct()
    {
    }

    public ConcreteArchProduct(ArchProduct item) : base(item)
    {
    }

    public ConcreteArchProduct(ArchProduct item, RectangleF bounds) : base(item, bounds)
    {
    }
}
