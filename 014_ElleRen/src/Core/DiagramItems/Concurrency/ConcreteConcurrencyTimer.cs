/*
 * Diagram shape for a ConcurrencyTimer. The constructors pass the model element and optional
 * bounds to ConcreteShapedEntity, and the shape override draws an ellipse.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Common;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.Concurrency;

/// <summary>
/// Diagram shape of a ConcurrencyTimer.
/// </summary>
[Serializable]
public class ConcreteConcurrencyTimer : ConcreteShapedEntity<ConcurrencyTimer>
{
    protected ConcreteConcurrencyTimer()
    {
    }

    public ConcreteConcurrencyTimer(ConcurrencyTimer item) : base(item)
    {
    }

    public ConcreteConcurrencyTimer(ConcurrencyTimer item, RectangleF bounds) : base(item, bounds)
    {
    }

    /// <summary>
    /// Drawn as a circle.
    /// </summary>
    protected override GraphicsPath GetShapePath(RectangleF bounds)
    {
        // The ellipse path comes straight from the library as a GraphicsPath and is computed from
        // the bounds passed in.
        return ShapeLibrary.GetEllipsePath(bounds);
    }
}
