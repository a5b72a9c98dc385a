/*
 * Diagram shape for a ConcurrencyQueue. The constructors pass the model element and optional
 * bounds to ConcreteShapedEntity, and the shape override uses a cylinder lying on its side.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Common;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.Concurrency;

/// <summary>
/// Diagram shape of a ConcurrencyQueue.
/// </summary>
[Serializable]
public class ConcreteConcurrencyQueue : ConcreteShapedEntity<ConcurrencyQueue>
{
    protected ConcreteConcurrencyQueue()
    {
    }

    public ConcreteConcurrencyQueue(ConcurrencyQueue item) : base(item)
    {
    }

    public ConcreteConcurrencyQueue(ConcurrencyQueue item, RectangleF bounds) : base(item, bounds)
    {
    }

    /// <summary>
    /// Drawn as a horizontal cylinder.
    /// </summary>
    protected override GraphicsPath GetShapePath(RectangleF bounds)
    {
        // As with the pool, only OutlinePath is taken from the horizontal-cylinder result; the
        // other paths that come with it are not used here.
        return ShapeLibrary.GetHorizontalCylinderPaths(bounds).OutlinePath;
    }
}
