using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.Flowchart;

/// <summary>
/// Flowchart shape of a Database, drawn as a cylinder with its name inside.
/// </summary>
[Serializable]
public class ConcreteDatabase : ConcreteShapedEntity<Database>
{
    protected ConcreteDatabase()
    {
    }

    public ConcreteDatabase(Database item) : base(item)
    {
    }

    public ConcreteDatabase(Database item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 80, 100);
    }

    /// <summary>
    /// Drawn as a cylinder.
    /// </summary>
    protected override GraphicsPath GetShapePath(RectangleF bounds)
    {
        return ShapeLibrary.GetCylinderPaths(bounds).OutlinePath;
    }
}
