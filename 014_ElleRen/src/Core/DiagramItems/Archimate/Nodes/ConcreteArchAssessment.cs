/*
 * Shape for an ArchAssessment; its three constructors only forward to ConcreteArchElement, so
 * every drawing and layout rule comes from that base.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchAssessment.
/// </summary>
[Serializable]
public class ConcreteArchAssessment : ConcreteArchElement<ArchAssessment>
{
    protected ConcreteArchAssessment()
    {
    }

    public ConcreteArchAssessment(ArchAssessment item) : base(item)
    {
    }

    public ConcreteArchAssessment(ArchAssessment item, RectangleF bounds) : base(item, bounds)
    {
    }
}
