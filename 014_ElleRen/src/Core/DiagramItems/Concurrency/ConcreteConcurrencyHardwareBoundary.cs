/*
 * Diagram shape for a ConcurrencyHardwareBoundary. It keeps the base's outline but reports itself
 * as a container and supplies its own default size.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.Concurrency;

/// <summary>
/// Diagram shape of a ConcurrencyHardwareBoundary.
/// </summary>
[Serializable]
public class ConcreteConcurrencyHardwareBoundary : ConcreteShapedEntity<ConcurrencyHardwareBoundary>
{
    protected ConcreteConcurrencyHardwareBoundary()
    {
    }

    public ConcreteConcurrencyHardwareBoundary(ConcurrencyHardwareBoundary item) : base(item)
    {
    }

    public ConcreteConcurrencyHardwareBoundary(ConcurrencyHardwareBoundary item, RectangleF bounds) : base(item, bounds)
    {
    }

    /// <summary>
    /// Fixed true regardless of the model element, so any code that tests IsContainer treats every
    /// hardware boundary as one.
    /// </summary>
    public override bool IsContainer => true;

    public override RectangleF GetDefaultBounds()
    {
        // A 300 by 200 rectangle anchored at the origin.
        return new RectangleF(0, 0, 300, 200);
    }
}
