/*
 * Draws a screen flow's start node as a solid disc, filled with the colour of its style's border
 * pen. Its default box is 30×30.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.ScreenFlow;

/// <summary>
/// Start of a screen flow: a filled circle with its name beside it.
/// </summary>
[Serializable]
public class ConcreteStartNode : ConcreteLabeledElement<StartNode>
{
    protected ConcreteStartNode() { }

    public ConcreteStartNode(StartNode item) : base(item) { }

    public ConcreteStartNode(StartNode item, RectangleF bounds) : base(item, bounds) { }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 30, 30);
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        var style = param.GetStyle(Style);
        // This override only fills the ellipse over Bounds, with no outline or shadow; the brush
        // is disposed when the method ends.
        using var brush = new SolidBrush(style.Border.BorderPen.Color);
        drawer.FillEllipse(brush, Bounds);
    }
}
