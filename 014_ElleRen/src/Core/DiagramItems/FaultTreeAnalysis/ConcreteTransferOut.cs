using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.FaultTreeAnalysis;

/// <summary>
/// Fault-tree transfer out: the tree goes on at the transfer in of the same name; drawn as a triangle with its name inside.
/// </summary>
[Serializable]
public class ConcreteTransferOut : ConcreteShapedEntity<TransferOut>
{
    protected ConcreteTransferOut()
    {
    }

    public ConcreteTransferOut(TransferOut item) : base(item)
    {
    }

    public ConcreteTransferOut(TransferOut item, RectangleF bounds) : base(item, bounds)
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
