/*
 * Draws a piezo transducer as two leads meeting a pair of vertical plates, with a shaded rectangle
 * centred between the plates. All sizes are fractions of the bounds. The hit-test outline repeats
 * the same arithmetic, so it matches the plate region. The save and load overrides are empty.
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
/// Represents a Piezo Transducer in a circuit.
/// </summary>
[Serializable]
public class ConcretePiezoTransducer : ConcreteLabeledElement<PiezoTransducer>, ICircuitDiagramItem
{
    protected ConcretePiezoTransducer() : base() { }

    public ConcretePiezoTransducer(PiezoTransducer item) : base(item) { }

    public ConcretePiezoTransducer(PiezoTransducer item, RectangleF bounds) : base(item, bounds) { }

    public override RectangleF GetDefaultBounds() => new(0, 0, 50, 50);

    public override void SaveDetails(SimXmlWriter sxw) { }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }

    public override void LoadItemDetails(SimXmlReader reader, XElement elem) { }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        var style = param.GetStyle(Style);
        var r = Bounds;

        // Layout: Left lead, Transducer, Right lead
        float midY = r.Top + r.Height / 2f;
        // The plate region is 40% of the width and 80% of the height, centred in the bounds. For
        // 50×50 bounds at the origin this gives startX 15, endX 35, topY 5 and botY 45.
        float transducerWidth = r.Width * 0.4f;
        float transducerHeight = r.Height * 0.8f;
        
        float startX = r.Left + (r.Width - transducerWidth) / 2f;
        float endX = startX + transducerWidth;
        float topY = midY - transducerHeight / 2f;
        float botY = topY + transducerHeight;

        // Leads
        drawer.DrawLine(style, new PointF(r.Left, midY), new PointF(startX, midY));
        // The right lead runs from the right edge inward to endX, so both leads reach the edge of
        // the bounds and stop at the plates.
        drawer.DrawLine(style, new PointF(r.Right, midY), new PointF(endX, midY));

        // Ceramic crystal body
        drawer.DrawLine(style, new PointF(startX, topY), new PointF(startX, botY));
        drawer.DrawLine(style, new PointF(endX, topY), new PointF(endX, botY));

        // Central piezo element
        float innerWidthRatio = 0.5f;
        float innerWidth = transducerWidth * innerWidthRatio;
        // The inner block is half the plate region wide and centred in it. For the default bounds
        // it is 10 wide and spans x 20 to 30.
        float innerX = startX + (transducerWidth - innerWidth) / 2f;
        
        var innerRect = new RectangleF(innerX, topY, innerWidth, transducerHeight);
        
        // Shadow, background and border are drawn in that order, so each layer paints over the one
        // before.
        drawer.DrawRectangleShadow(style, innerRect);
        drawer.DrawRectangleBackground(style, innerRect);
        drawer.DrawRectangleBorder(style, innerRect);

        DrawName(drawer, param);
    }

    protected override GraphicsPath GetElementOutlinePath()
    {
        var r = Bounds;
        // This must use the same fractions as DrawElement, or hits will disagree with the drawing.
        // It covers only the plate region, so the leads are not part of the hit area.
        float midY = r.Top + r.Height / 2f;
        float transducerWidth = r.Width * 0.4f;
        float transducerHeight = r.Height * 0.8f;
        
        float startX = r.Left + (r.Width - transducerWidth) / 2f;
        float topY = midY - transducerHeight / 2f;

        var path = new GraphicsPath();
        path.AddRectangle(new RectangleF(startX, topY, transducerWidth, transducerHeight));
        return path;
    }
}
