using System;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.Jsd;

/// <summary>
/// Line of a JSD connection from a process to the stream or vector it writes.
/// </summary>
[Serializable]
public class ConcreteConnectionStart : ConcreteRelation<ConnectionStart>
{
    protected ConcreteConnectionStart()
    {
    }

    public ConcreteConnectionStart(ConnectionStart item) : base(item)
    {
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        DrawSelection(drawer, param);
        DrawRelationLine(drawer, param);
    }
}
