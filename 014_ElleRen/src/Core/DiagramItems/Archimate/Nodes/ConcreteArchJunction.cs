/*
 * Unlike the other Arch shapes, this one derives from ConcreteEntity rather than
 * ConcreteArchElement, so it supplies its own default size and drawing, and its save and load
 * hooks add nothing.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

/// <summary>
/// Diagram shape of an ArchJunction: a small circle, filled for an And junction and hollow for an
/// Or junction, with no name shown.
/// </summary>
[Serializable]
public class ConcreteArchJunction : ConcreteEntity<ArchJunction>
{
    protected ConcreteArchJunction()
    {
    }

    public ConcreteArchJunction(ArchJunction item) : base(item)
    {
    }

    public ConcreteArchJunction(ArchJunction item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        // A new junction starts as a 15 by 15 square at the origin, so the ellipse drawn inside it
        // comes out as a circle.
        return new RectangleF(0, 0, 15, 15);
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        var style = param.GetStyle(Style);
        RectangleF rect = Bounds;
        // Any junction type other than And falls through to the outline branch.
        if (ModelElement.JunctionType == JunctionType.And)
        {
            // The fill takes the border pen's colour, so filled and hollow junctions share one
            // colour; the brush is disposed when this block ends.
            using var brush = new SolidBrush(style.Border.BorderPen.Color);
            drawer.FillEllipse(brush, rect);
        }
        else
        {
            drawer.DrawEllipse(style.Border.BorderPen, rect);
        }
    }

    public override void SaveDetails(SimXmlWriter xw)
    {
    }

    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
    }
}
