using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.Flowchart;

/// <summary>
/// Flowchart shape of a InternalStorage, drawn as a rectangle with its name inside.
/// </summary>
[Serializable]
public class ConcreteInternalStorage : ConcreteShapedEntity<InternalStorage>
{
    protected ConcreteInternalStorage()
    {
    }

    public ConcreteInternalStorage(InternalStorage item) : base(item)
    {
    }

    public ConcreteInternalStorage(InternalStorage item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 100, 80);
    }
}
