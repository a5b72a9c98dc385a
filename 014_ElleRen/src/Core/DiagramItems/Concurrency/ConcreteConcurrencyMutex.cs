/*
 * Diagram shape for a ConcurrencyMutex. The constructors pass the model element and optional
 * bounds to ConcreteShapedEntity, and the shape override outlines it as an octagon.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Common;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.Concurrency;

/// <summary>
/// Diagram shape of a ConcurrencyMutex.
/// </summary>
[Serializable]
public class ConcreteConcurrencyMutex : ConcreteShapedEntity<ConcurrencyMutex>
{
    protected ConcreteConcurrencyMutex()
    {
    }

    public ConcreteConcurrencyMutex(ConcurrencyMutex item) : base(item)
    {
    }

    public ConcreteConcurrencyMutex(ConcurrencyMutex item, RectangleF bounds) : base(item, bounds)
    {
    }

    /// <summary>
    /// Drawn as an octagon.
    /// </summary>
    protected override GraphicsPath GetShapePath(RectangleF bounds)
    {
        // The library gives the octagon as polygon points computed from the bounds, and
        // PolygonToPath turns them into the path the override must return.
        return DrawingUtils.PolygonToPath(ShapeLibrary.GetOctagon(bounds));
    }
}
