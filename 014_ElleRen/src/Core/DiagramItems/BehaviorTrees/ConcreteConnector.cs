using System;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.BehaviorTrees;

/// <summary>
/// Diagram line of a behavior tree Connector, from a node to the node that follows it.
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
