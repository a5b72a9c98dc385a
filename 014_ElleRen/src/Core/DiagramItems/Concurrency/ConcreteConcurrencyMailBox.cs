/*
 * Diagram shape for a ConcurrencyMailBox. The constructors pass the model element and optional
 * bounds to ConcreteShapedEntity, and the shape override draws an envelope.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Common;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.Concurrency;

/// <summary>
/// Diagram shape of a ConcurrencyMailBox.
/// </summary>
[Serializable]
public class ConcreteConcurrencyMailBox : ConcreteShapedEntity<ConcurrencyMailBox>
{
    protected ConcreteConcurrencyMailBox()
    {
    }

    public ConcreteConcurrencyMailBox(ConcurrencyMailBox item) : base(item)
    {
    }

    public ConcreteConcurrencyMailBox(ConcurrencyMailBox item, RectangleF bounds) : base(item, bounds)
    {
    }

    /// <summary>
    /// Drawn as an envelope.
    /// </summary>
    protected override GraphicsPath GetShapePath(RectangleF bounds)
    {
        // The library returns the envelope directly as a GraphicsPath, so unlike the polygon
        // shapes no PolygonToPath conversion is needed.
        return ShapeLibrary.GetEnvelopeShape(bounds);
    }
}
