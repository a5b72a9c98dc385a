/*
 * Draws an oscilloscope as a circle holding a small stepped waveform, and uses that circle for hit
 * testing. The waveform points are fractions of the bounds, so the trace scales with the item. The
 * save and load overrides are empty.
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
/// Represents an Oscilloscope in a circuit.
/// </summary>
[Serializable]
public class ConcreteOscilloscope : ConcreteLabeledElement<Oscilloscope>, ICircuitDiagramItem
{
    protected ConcreteOscilloscope() : base() { }

    public ConcreteOscilloscope(Oscilloscope item) : base(item) { }

    public ConcreteOscilloscope(Oscilloscope item, RectangleF bounds) : base(item, bounds) { }

    public override RectangleF GetDefaultBounds() => new(0, 0, 50, 50);

    public override void SaveDetails(SimXmlWriter sxw) { }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        var style = param.GetStyle(Style);
        var r = Bounds;

        drawer.DrawEllipseBackground(style, r);
        drawer.DrawEllipseBorder(style, r);

        // The using declaration disposes the path when the method returns.
        using var path = new GraphicsPath();
        path.StartFigure();

        // Waveform
        var points = new[]
        {
            new PointF(r.X + r.Width * 0.2f, r.Y + r.Height * 0.6f),
            new PointF(r.X + r.Width * 0.5f, r.Y + r.Height * 0.4f),
            new PointF(r.X + r.Width * 0.5f, r.Y + r.Height * 0.6f),
            new PointF(r.X + r.Width * 0.8f, r.Y + r.Height * 0.4f),
            new PointF(r.X + r.Width * 0.8f, r.Y + r.Height * 0.6f)
        };
        // The five points form an open polyline: a slope up from 20% to 50% of the width, a
        // vertical drop, a second slope up to 80%, then a final drop. For 50×50 bounds at the
        // origin, the first point is (10,30) and the second is (25,20).
        path.AddLines(points);

        // Only the border is drawn, since the open waveform line encloses no area to fill.
        drawer.DrawPathBorder(style, path, r);

        DrawName(drawer, param);
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }

    public override void LoadItemDetails(SimXmlReader reader, XElement elem) { }

    protected override GraphicsPath GetElementOutlinePath()
    {
        var path = new GraphicsPath();
        path.AddEllipse(Bounds);
        // Hit testing ignores the waveform and uses only the circle.
        return path;
    }
}
