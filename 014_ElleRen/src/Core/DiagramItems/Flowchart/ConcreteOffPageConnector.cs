using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.Flowchart;

/// <summary>
/// Flowchart shape of a OffPageConnector, drawn as a pentagon pointing down with its name inside.
/// </summary>
[Serializable]
public class ConcreteOffPageConnector : ConcreteShapedEntity<OffPageConnector>
{
    protected ConcreteOffPageConnector()
    {
    }

    public ConcreteOffPageConnector(OffPageConnector item) : base(item)
    {
    }

    public ConcreteOffPageConnector(OffPageConnector item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 60, 60);
    }

    /// <summary>
    /// Drawn as a pentagon pointing down.
    /// </summary>
    protected override GraphicsPath GetShapePath(RectangleF bounds)
    {
        return DrawingUtils.PolygonToPath(ShapeLibrary.GetPentagonDown(bounds));
    }
}
