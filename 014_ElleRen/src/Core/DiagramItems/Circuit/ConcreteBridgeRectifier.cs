/*
 * Draws a bridge rectifier as a rounded diamond with a minus mark on its left quarter point, a
 * plus mark on its right one, and an S-shaped wave on its top and bottom quarter points. All marks
 * are sized from the bounds width, so they scale with the element. DrawElement paints shadow, fill
 * and border first, then the marks, then the label; DrawWaveSymbol draws each wave as a single
 * open Bezier. The outline path is the same rounded diamond.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Circuit;

[Serializable]
public class ConcreteBridgeRectifier : ConcreteLabeledElement<BridgeRectifier>, ICircuitDiagramItem
{
    protected ConcreteBridgeRectifier() { }

    public ConcreteBridgeRectifier(BridgeRectifier item)
        : base(item) { }

    public ConcreteBridgeRectifier(BridgeRectifier item, RectangleF bounds)
        : base(item, bounds) { }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 50, 50);
    }

    public override void SaveDetails(SimXmlWriter sxw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }

    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        var style = param.GetStyle(Style);
        var box = this.Bounds;

        // Calculate center point
        float centerX = box.X + box.Width / 2f;
        float centerY = box.Y + box.Height / 2f;

        // Calculate quadrant points
        var leftPoint = new PointF(box.X + box.Width / 4f, centerY);
        var topPoint = new PointF(centerX, box.Y + box.Height / 4f);
        // Quarter points sit halfway between the centre and each side. For the default 50 by 50
        // box, left is (12.5, 25), right (37.5, 25), top (25, 12.5) and bottom (25, 37.5).
        var rightPoint = new PointF(box.Right - box.Width / 4f, centerY);
        var bottomPoint = new PointF(centerX, box.Bottom - box.Height / 4f);

        // Draw outer rhombus using shape library
        using (GraphicsPath RhombusPath = ShapeLibrary.GetRoundedDiamond(box, style.RoundingModifier))
        {
            // Draw shadow and backgrounds 
            drawer.DrawPathShadow(style, RhombusPath, box);
            // Shadow goes first so the fill covers it, and the border is stroked over the fill.
            drawer.DrawPathBackground(style, RhombusPath, box);
            drawer.DrawPathBorder(style, RhombusPath, box);

            // Draw DC symbols on left and right points
            float symbolSize = box.Width * 0.2f;

            // Left DC symbol
            drawer.DrawLine(style,
                new PointF(leftPoint.X - symbolSize / 2f, leftPoint.Y),
                new PointF(leftPoint.X + symbolSize / 2f, leftPoint.Y));

            // Right DC symbol
            drawer.DrawLine(style,
                new PointF(rightPoint.X - symbolSize / 2f, rightPoint.Y),
                new PointF(rightPoint.X + symbolSize / 2f, rightPoint.Y));
            // Adding the vertical stroke turns the right mark into a plus; the left one stays a
            // single horizontal bar.
            drawer.DrawLine(style,
                new PointF(rightPoint.X, rightPoint.Y - symbolSize / 2f),
                new PointF(rightPoint.X, rightPoint.Y + symbolSize / 2f));

            // Draw AC symbols on top and bottom points (as small sine waves)
            DrawWaveSymbol(drawer, param, topPoint, symbolSize);
            // symbolSize is a fifth of the width, 10 for the default box, so each wave is 10 wide.
            DrawWaveSymbol(drawer, param, bottomPoint, symbolSize);

            DrawName(drawer, param);
        }
    }

    /// <summary>
    /// Looks the style up again from param instead of taking it from the caller, and strokes only
    /// the border because the curve is open and has nothing to fill.
    /// </summary>
    private void DrawWaveSymbol(DiagramDrawer drawer, DrawingParameters param, PointF center, float size)
    {
        var style = param.GetStyle(Style);

        using (GraphicsPath waveSegment = new GraphicsPath())
        {
            float halfSize = size / 2f;
            // Both offsets equal size/2, so the control points sit a full half size above and
            // below the centre line.
            float quarterSize = size / 2f;

            // Start point
            PointF start = new PointF(center.X - halfSize, center.Y);

            // Control points of the wave
            PointF control1 = new PointF(center.X - halfSize / 2f, center.Y - quarterSize);
            // With size 10 and centre (25, 12.5): start (20, 12.5), controls (22.5, 7.5) and
            // (27.5, 17.5), end (30, 12.5). The curve rises on the left and dips on the right.
            PointF control2 = new PointF(center.X + halfSize / 2f, center.Y + quarterSize);

            // End point
            PointF end = new PointF(center.X + halfSize, center.Y);

            waveSegment.StartFigure();
            waveSegment.AddBezier(start, control1, control2, end);

            // The element's whole bounds are passed, not the bounds of the small curve.
            drawer.DrawPathBorder(style, waveSegment, this.Bounds);
        }
    }

    /// <summary>
    /// Built from the element's Style rounding; keep it in step with the diamond drawn in
    /// DrawElement.
    /// </summary>
    protected override GraphicsPath GetElementOutlinePath()
    {
        // Return the diamond outline of the element
        return ShapeLibrary.GetRoundedDiamond(this.Bounds, Style.RoundingModifier);
    }
}
