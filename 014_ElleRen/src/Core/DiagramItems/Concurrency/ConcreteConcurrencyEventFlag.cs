/*
 * Diagram shape for a ConcurrencyEventFlag. The constructors hand the model element and optional
 * bounds to ConcreteShapedEntity, and the shape override turns the library's top-bookmark polygon
 * into a GraphicsPath.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Common;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.Concurrency;

/// <summary>
/// Diagram shape of a ConcurrencyEventFlag.
/// </summary>
[Serializable]
public class ConcreteConcurrencyEventFlag : ConcreteShapedEntity<ConcurrencyEventFlag>
{
    protected ConcreteConcurrencyEventFlag()
    {
    }

    public ConcreteConcurrencyEventFlag(ConcurrencyEventFlag item) : base(item)
    {
    }

    public ConcreteConcurrencyEventFlag(ConcurrencyEventFlag item, RectangleF bounds) : base(item, bounds)
    {
    }

    /// <summary>
    /// Drawn as a flag (bookmark) outline.
    /// </summary>
    protected override GraphicsPath GetShapePath(RectangleF bounds)
    {
        // The outline is computed from the bounds argument alone; no state of this instance is
        // read. The polygon points are wrapped into a path by PolygonToPath.
        return DrawingUtils.PolygonToPath(ShapeLibrary.GetTopBookmark(bounds));
    }
}
