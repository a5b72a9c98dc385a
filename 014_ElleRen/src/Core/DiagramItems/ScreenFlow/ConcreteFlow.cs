using System;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.DiagramItems.ScreenFlow;

/// <summary>
/// Line of a screen flow, from a screen to the screen it leads to.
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
