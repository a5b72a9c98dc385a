using System;
using System.Drawing;
using System.Xml.Linq;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.HierarchicalTaskAnalysis;

/// <summary>
/// A plan on a hierarchical task analysis diagram: the plan's text in a box, joined by a line to
/// the task (Task) whose plan it is.
/// </summary>
[Serializable]
public class ConcretePlan : ConcreteDiagramElement<Plan>
{
    protected ConcretePlan()
    {
    }

    public ConcretePlan(Plan item) : base(item)
    {
    }

    public ConcretePlan(Plan item, RectangleF bounds) : base(item, bounds)
    {
    }

    private ConcreteTask task;

    /// <summary>
    /// The task's box; setting it makes this the box's plan and the task the plan's owner.
    /// </summary>
    public ConcreteTask Task
    {
        get { return task; }
        set
        {
            task = value;
            if (task != null)
            {
                task.Plan = this;
                ModelElement.Task = task.ModelElement;
            }
        }
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 140, 30);
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        var style = param.GetStyle(Style);
        RectangleF b = Bounds;
        if (task != null)
        {
            RectangleF t = task.Bounds;
            drawer.DrawLine(style.Border.BorderPen, t.X + t.Width / 2, t.Bottom, b.X + b.Width / 2, b.Y);
        }
        drawer.DrawRectangleBackground(style, b);
        drawer.DrawRectangleBorder(style, b);
        DrawName(drawer, param);
    }
}
