using System;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.DiagramItems.Flowchart;

/// <summary>
/// Line of a flowchart Flow, from one shape to the next.
/// </summary>
[Serializable]
public class ConcreteFlow : ConcreteRelation<Flow>
{
    protected ConcreteFlow()
    {
    }

    public ConcreteFlow(Flow item) : base(item)
    {
    }

    public override bool IsDirected() => true;
}
