using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.FaultTreeAnalysis;

/// <summary>
/// Fault-tree transfer in: the tree goes on from the transfer out of the same name; drawn as a triangle with its name inside.
/// </summary>
[Serializable]
public class ConcreteTransferIn : ConcreteShapedEntity<TransferIn>
{
    protected ConcreteTransferIn()
    {
    }

    public ConcreteTransferIn(TransferIn item) : base(item)
    {
    }

    public ConcreteTransferIn(TransferIn item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 50, 45);
    }

    protected override GraphicsPath GetShapePath(RectangleF bounds)
    {
        return DrawingUtils.PolygonToPath(ShapeLibrary.GetUpTriangleShapePoints(bounds));
    }
}
