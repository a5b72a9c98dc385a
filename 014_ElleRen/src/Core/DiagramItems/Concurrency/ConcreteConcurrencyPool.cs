/*
 * Diagram shape for a ConcurrencyPool. The constructors pass the model element and optional bounds
 * to ConcreteShapedEntity, and the shape override uses an upright cylinder.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Common;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.Concurrency;

/// <summary>
/// Diagram shape of a ConcurrencyPool.
/// </summary>
[Serializable]
public class ConcreteConcurrencyPool : ConcreteShapedEntity<ConcurrencyPool>
{
    protected ConcreteConcurrencyPool()
    {
    }

    public ConcreteConcurrencyPool(ConcurrencyPool item) : base(item)
    {
    }

    public ConcreteConcurrencyPool(ConcurrencyPool item, RectangleF bounds) : base(item, bounds)
    {
    }

    /// <summary>
    /// Drawn as a cylinder.
    /// </summary>
    protected override GraphicsPath GetShapePath(RectangleF bounds)
    {
        // The library call returns several cylinder paths; only OutlinePath is used as this
        // shape's path, and the other paths are not used here.
        return ShapeLibrary.GetCylinderPaths(bounds).OutlinePath;
    }
}
