using System;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.Jsd;

/// <summary>
/// Line of a JSD connector between the boxes of a structure or network.
/// </summary>
[Serializable]
public class ConcreteConnector : ConcreteRelation<Connector>
{
    protected ConcreteConnector()
    {
    }

    public ConcreteConnector(Connector item) : base(item)
    {
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        DrawSelection(drawer, param);
        DrawRelationLine(drawer, param);
    }
}
