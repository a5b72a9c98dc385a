using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.Jsd;

/// <summary>
/// Diagram shape of a JSD entity, drawn as a rectangle with its name inside.
/// </summary>
[Serializable]
public class ConcreteJsdEntity : ConcreteShapedEntity<Entity>
{
    protected ConcreteJsdEntity()
    {
    }

    public ConcreteJsdEntity(Entity item) : base(item)
    {
    }

    public ConcreteJsdEntity(Entity item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 120, 60);
    }
}
