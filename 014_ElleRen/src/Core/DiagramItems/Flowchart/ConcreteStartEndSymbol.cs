using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.Flowchart;

/// <summary>
/// Flowchart shape of a StartEndSymbol, drawn as a rectangle with round ends with its name inside.
/// </summary>
[Serializable]
public class ConcreteStartEndSymbol : ConcreteShapedEntity<StartEndSymbol>
{
    protected ConcreteStartEndSymbol()
    {
    }

    public ConcreteStartEndSymbol(StartEndSymbol item) : base(item)
    {
    }

    public ConcreteStartEndSymbol(StartEndSymbol item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 120, 50);
    }

    /// <summary>
    /// Drawn as a rectangle with round ends.
    /// </summary>
    protected override GraphicsPath GetShapePath(RectangleF bounds)
    {
        return DrawingUtils.GetRoundRectPath(bounds, bounds.Height);
    }
}
