using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.Flowchart;

/// <summary>
/// Flowchart shape of a DirectData, drawn as a horizontal cylinder with its name inside.
/// </summary>
[Serializable]
public class ConcreteDirectData : ConcreteShapedEntity<DirectData>
{
    protected ConcreteDirectData()
    {
    }

    public ConcreteDirectData(DirectData item) : base(item)
    {
    }

    public ConcreteDirectData(DirectData item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 120, 60);
    }

    /// <summary>
    /// Drawn as a horizontal cylinder.
    /// </summary>
    protected override GraphicsPath GetShapePath(RectangleF bounds)
    {
        return ShapeLibrary.GetHorizontalCylinderPaths(bounds).OutlinePath;
    }
}
