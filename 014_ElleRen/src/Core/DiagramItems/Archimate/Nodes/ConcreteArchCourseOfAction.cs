/*
 * Shape for an ArchCourseOfAction; its three constructors only forward to ConcreteArchElement, so
 * every drawing and layout rule comes from that base class unchanged.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchCourseOfAction.
/// </summary>
[Serializable]
public class ConcreteArchCourseOfAction : ConcreteArchElement<ArchCourseOfAction>
{
    protected ConcreteArchCourseOfAction()
    {
    }

    public ConcreteArchCourseOfAction(ArchCourseOfAction item) : base(item)
    {
    }

    public ConcreteArchCourseOfAction(ArchCourseOfAction item, RectangleF bounds) : base(item, bounds)
    {
    }
}
