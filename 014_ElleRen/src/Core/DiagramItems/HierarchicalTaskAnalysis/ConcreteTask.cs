using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.HierarchicalTaskAnalysis;

/// <summary>
/// Box of a task in a hierarchical task analysis, showing the task's full number (1.2.3) before its
/// name; Plan is the plan drawn under it, when it has one on the diagram.
/// </summary>
[Serializable]
public class ConcreteTask : ConcreteShapedEntity<Task>
{
    protected ConcreteTask()
    {
    }

    public ConcreteTask(Task item) : base(item)
    {
    }

    public ConcreteTask(Task item, RectangleF bounds) : base(item, bounds)
    {
    }

    public ConcretePlan Plan { get; set; }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 120, 50);
    }

    public override string GetDisplayedName()
    {
        return ModelElement.GetFullNumber() + " " + base.GetDisplayedName();
    }
}
