using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.Drawing;

/// <summary>
/// Drawing shape: a frame as thick as Thickness, with the model's text inside (drawn by DrawingItem).
/// </summary>
[Serializable]
public class ConcreteFrame : DrawingItem<Frame>
{
    protected ConcreteFrame()
    {
    }

    public ConcreteFrame(Frame item) : base(item)
    {
    }

    public ConcreteFrame(Frame item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override GraphicsPath GetGraphicsPath()
    {
        return ShapeLibrary.GetFramePath(Bounds, ModelElement.Thickness, 0);
    }
}
