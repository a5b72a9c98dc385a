using System;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.Jsd;

/// <summary>
/// Line of a JSD connection from a stream or vector to the process that reads it.
/// </summary>
[Serializable]
public class ConcreteConnectionEnd : ConcreteRelation<ConnectionEnd>
{
    protected ConcreteConnectionEnd()
    {
    }

    public ConcreteConnectionEnd(ConnectionEnd item) : base(item)
    {
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        DrawSelection(drawer, param);
        DrawRelationLine(drawer, param);
    }
}
