using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.Drawing;

/// <summary>
/// Drawing shape: a wave, with the model's text inside (drawn by DrawingItem).
/// </summary>
[Serializable]
public class ConcreteWave : DrawingItem<Wave>
{
    protected ConcreteWave()
    {
    }

    public ConcreteWave(Wave item) : base(item)
    {
    }

    public ConcreteWave(Wave item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override GraphicsPath GetGraphicsPath()
    {
        return ShapeLibrary.GetWavePath(Bounds, ModelElement.WaveSize, ModelElement.Slope);
    }
}
