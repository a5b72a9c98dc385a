using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.Drawing;

/// <summary>
/// Drawing shape: a drop, its tip as long as Length, with the model's text inside (drawn by DrawingItem).
/// </summary>
[Serializable]
public class ConcreteDrop : DrawingItem<Drop>
{
    protected ConcreteDrop()
    {
    }

    public ConcreteDrop(Drop item) : base(item)
    {
    }

    public ConcreteDrop(Drop item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override GraphicsPath GetGraphicsPath()
    {
        return ShapeLibrary.GetDropPath(Bounds, ModelElement.Length);
    }
}
