/*
 * Draws a photodiode: a filled bar on the right, a triangle pointing into it, two slanted arrows
 * above, and lead stubs where no wire is attached. The bar width and stub length scale with the
 * style's cap size, while the arrows scale with the bounds. DrawLightArrow turns a start point, a
 * length and an angle into a shaft with an open two-stroke head. Hit testing uses the full bounds
 * rectangle, and nothing extra is saved or loaded.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Circuit;

/// <summary>
/// Represents a Photo Diode in a circuit.
/// </summary>
[Serializable]
public class ConcretePhotoDiode : ConcreteLabeledElement<PhotoDiode>, ICircuitDiagramItem
{
    protected ConcretePhotoDiode() : base() { }

    public ConcretePhotoDiode(PhotoDiode item) : base(item) { }

    public ConcretePhotoDiode(PhotoDiode item, RectangleF bounds) : base(item, bounds) { }

    public override RectangleF GetDefaultBounds() => new(0, 0, 60, 50);

    public override void SaveDetails(SimXmlWriter sxw) { }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        var style = param.GetStyle(Style);
        var r = Bounds;
        float x = r.Left;
        float y = r.Top;
        float h = r.Height;
        float w = r.Width;

        // The stub length is ten times the cap size, so a cap size of 1 gives 10-unit leads.
        float barlength = (float)(10 * style.CapSize);

        // Cathode bar
        float barWidth = style.CapSize * 4;
        // The bar sits flush against the right edge, and the triangle's tip ends at its left side,
        // barX.
        float barX = r.Right - barWidth;
        var barRect = new RectangleF(barX, r.Top, barWidth, r.Height);
        // The bar is filled with the border's brush rather than the background.
        drawer.FillRectangle(style.Border.GetBrush(), barRect);

        // Triangle body pointing right towards bar
        var path = new GraphicsPath();
        path.StartFigure();
        path.AddLine(r.Left, r.Top, r.Left, r.Bottom);
        // The figure runs from the top-left corner down the left edge, then across to the bar's
        // midpoint. CloseFigure adds the edge back to the top-left.
        path.AddLine(r.Left, r.Bottom, barX, r.Top + r.Height / 2f);
        path.CloseFigure();

        drawer.DrawPathShadow(style, path, r);
        drawer.DrawPathBackground(style, path, r);
        drawer.DrawPathBorder(style, path, r);

        // Wires
        if (Relationships.Where(r => r.ToItem == this && r is ConcreteWire).ToList().Count == 0)
        {
            // These two input stubs, at a third and two thirds of the height, are drawn only when
            // no wire ends at this item.
            float iy1 = y + h * 0.33f;
            float iy2 = y + h * 0.66f;
            drawer.DrawLine(style, new PointF(x - barlength, iy1), new PointF(x, iy1));
            drawer.DrawLine(style, new PointF(x - barlength, iy2), new PointF(x, iy2));
        }

        if (Relationships.Where(r => r.FromItem == this && r is ConcreteWire).ToList().Count == 0)
        {
            // The output stub runs from the right edge at mid-height and is drawn only when no
            // wire starts here.
            float ox = r.Right;
            float oy = y + h / 2f;
            drawer.DrawLine(style, new PointF(ox, oy), new PointF(ox + barlength, oy));
        }

        // Light arrows
        var arrowStart1 = new PointF(barX - r.Width * 0.25f, y);
        // The arrow length is 22% of the width, which gives 13.2 units for the default 60-wide
        // bounds.
        float arrowLen = w * 0.22f;
        float arrowAngle = 135f; // Pointing down-left

        DrawLightArrow(drawer, style, arrowStart1, arrowLen, arrowAngle);

        // The second arrow starts further right and 5% of the height lower, with the same length
        // and angle, so the two run parallel.
        var arrowStart2 = new PointF(barX - r.Width * 0.15f, y + h * 0.05f);
        DrawLightArrow(drawer, style, arrowStart2, arrowLen, arrowAngle);

        DrawName(drawer, param);
    }

    private void DrawLightArrow(DiagramDrawer drawer, ItemStyle style, PointF start, float len, float angle)
    {
        // Degrees are converted to radians for Math.Cos and Math.Sin. At 135° the shaft end moves
        // about −0.71·len in x and +0.71·len in y, which on screen is down and to the left.
        float rad = angle * (float)Math.PI / 180f;
        var end = new PointF(
            start.X + len * (float)Math.Cos(rad),
            start.Y + len * (float)Math.Sin(rad));

        drawer.DrawLine(style, start, end);

        // Arrow head
        float headLen = len * 0.25f;
        float sweep = 28f;
        var points = new System.Collections.Generic.List<PointF>();
        
        // One side
        float a1 = rad + (180 - sweep) * (float)Math.PI / 180f;
        // Each barb points back from the tip, along the shaft direction turned by 180 minus or
        // plus 28 degrees. Each barb is a quarter of the shaft's length.
        var p1 = new PointF(
            end.X + headLen * (float)Math.Cos(a1),
            end.Y + headLen * (float)Math.Sin(a1));
        points.Add(p1);
        points.Add(end);
        
        // Other side
        float a2 = rad + (180 + sweep) * (float)Math.PI / 180f;
        var p2 = new PointF(
            end.X + headLen * (float)Math.Cos(a2),
            end.Y + headLen * (float)Math.Sin(a2));
        points.Add(p2);

        // The points run barb, tip, barb, so one polyline draws both head strokes without a
        // closing side.
        drawer.DrawLines(style, points);
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }

    public override void LoadItemDetails(SimXmlReader reader, XElement elem) { }

    protected override GraphicsPath GetElementOutlinePath()
    {
        var path = new GraphicsPath();
        // Hit testing covers the whole bounds, including the bar and the arrow area.
        path.AddRectangle(Bounds);
        return path;
    }
}
