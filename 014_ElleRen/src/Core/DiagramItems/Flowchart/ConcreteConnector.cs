using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.Flowchart;

/// <summary>
/// Flowchart shape of a Connector, drawn as a circle with its name inside.
/// </summary>
[Serializable]
public class ConcreteConnector : ConcreteShapedEntity<Connector>
{
    protected ConcreteConnector()
    {
    }

    public ConcreteConnector(Connector item) : base(item)
    {
    }

    public ConcreteConnector(Connector item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 40, 40);
    }

    /// <summary>
    /// Drawn as a circle.
    /// </summary>
    protected override GraphicsPath GetShapePath(RectangleF bounds)
    {
        return ShapeLibrary.GetEllipsePath(bounds);
    }
}
