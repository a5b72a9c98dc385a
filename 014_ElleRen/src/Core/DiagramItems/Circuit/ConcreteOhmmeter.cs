/*
 * Draws an ohmmeter as a circle with the Ω sign inside its bounds, and uses the same ellipse as
 * its hit-test outline. The overrides for saving and loading are empty, so the item stores no
 * details of its own.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Circuit;

/// <summary>
/// Represents an Ohmmeter in a circuit.
/// </summary>
[Serializable]
public class ConcreteOhmmeter : ConcreteLabeledElement<Ohmmeter>, ICircuitDiagramItem
{
    protected ConcreteOhmmeter() : base() { }

    public ConcreteOhmmeter(Ohmmeter item) : base(item) { }

    public ConcreteOhmmeter(Ohmmeter item, RectangleF bounds) : base(item, bounds) { }

    public override RectangleF GetDefaultBounds() => new(0, 0, 50, 50);

    public override void SaveDetails(SimXmlWriter sxw) { }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        var style = param.GetStyle(Style);
        var r = Bounds;

        // The background is filled before the border so the outline stays on top of the fill.
        drawer.DrawEllipseBackground(style, r);
        drawer.DrawEllipseBorder(style, r);

        // The sign uses the style's name text settings and is laid out in the full bounds
        // rectangle.
        drawer.DrawString("Ω", style.NameStyle, r);
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }

    public override void LoadItemDetails(SimXmlReader reader, XElement elem) { }

    protected override GraphicsPath GetElementOutlinePath()
    {
        var path = new GraphicsPath();
        // The hit test uses the same ellipse as the drawing, so clicks in the corners of the
        // square bounds miss the item.
        path.AddEllipse(Bounds);
        return path;
    }
}
