/*
 * Diagram shape for a ConcurrencySemaphore. The constructors pass the model element and optional
 * bounds to ConcreteShapedEntity, and the shape override outlines it as a hexagon.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Common;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.Concurrency;

/// <summary>
/// Diagram shape of a ConcurrencySemaphore.
/// </summary>
[Serializable]
public class ConcreteConcurrencySemaphore : ConcreteShapedEntity<ConcurrencySemaphore>
{
    protected ConcreteConcurrencySemaphore()
    {
    }

    public ConcreteConcurrencySemaphore(ConcurrencySemaphore item) : base(item)
    {
    }

    public ConcreteConcurrencySemaphore(ConcurrencySemaphore item, RectangleF bounds) : base(item, bounds)
    {
    }

    /// <summary>
    /// Drawn as a hexagon.
    /// </summary>
    protected override GraphicsPath GetShapePath(RectangleF bounds)
    {
        // The hexagon arrives as points computed from the bounds, so PolygonToPath is needed to
        // turn them into the GraphicsPath the override returns.
        return DrawingUtils.PolygonToPath(ShapeLibrary.GetHexagonShapePoints(bounds));
    }
}
