/*
 * Draws an end node as a circle with a cross inside, and keeps its bounds square so a circle drawn
 * from the width fits them. The cross corners are found from one point on the circle and mirrored
 * across the bounds. Border points are taken on a circle inside the margin bounds, and the name is
 * drawn last.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Drawing;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.ScreenFlow;

[System.Serializable]
public class ConcreteEndNode : ConcreteLabeledElement<EndNode>
{
    protected ConcreteEndNode() { }

    public ConcreteEndNode(EndNode item) : base(item) { }

    public ConcreteEndNode(EndNode item, RectangleF bounds) : base(item, bounds) { }

    public override RectangleF GetDefaultBounds()
    {
        // A new end node is a 30 by 30 square at the origin.
        return new RectangleF(0, 0, 30, 30);
    }

    public override void SaveDetails(SimXmlWriter sxw)
    {
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        var style = param.GetStyle(Style);
        RectangleF bounds = Bounds;

        drawer.DrawEllipseShadow(style, bounds);
        drawer.DrawEllipseBackground(style, bounds);
        drawer.DrawEllipseBorder(style, bounds);

        PointF center = DrawingUtils.GetCenterOfRectangle(bounds);
        // The radius comes from the width alone, which matches the shape only while
        // ApplyBoundsConstraints keeps the bounds square.
        float r = bounds.Width / 2.0f;
        PointF rect1TL = DrawingUtils.GetPointOnCircle(center, r, 45f);
        // The other three corners mirror the 45-degree point across the bounds: in bounds at X 0
        // and 30 wide, a first corner at X 4.4 gives a right corner at X 25.6.
        PointF rect1TR = new PointF(bounds.Right - (rect1TL.X - bounds.X), rect1TL.Y);
        PointF rect1BL = new PointF(rect1TL.X, bounds.Bottom - (rect1TL.Y - bounds.Y));
        PointF rect1BR = new PointF(bounds.Right - (rect1TL.X - bounds.X), bounds.Bottom - (rect1TL.Y - bounds.Y));

        // The two diagonals form the cross; the null-forgiving operator means the style is
        // expected to have a border.
        drawer.DrawLine(style.Border!.BorderPen, rect1TL, rect1BR);
        drawer.DrawLine(style.Border.BorderPen, rect1TR, rect1BL);

        DrawName(drawer, param);
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }

    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
    }

    protected override GraphicsPath GetElementOutlinePath()
    {
        RectangleF bounds = Bounds;
        // The corner rounding equals the shorter side, so the outline path follows the round shape
        // instead of a sharp rectangle.
        return DrawingUtils.GetRoundRectPath(bounds, System.Math.Min(bounds.Width, bounds.Height));
    }

    protected override Point GetUnrotatedPointOnBorder(double perimeterPosition)
    {
        RectangleF ellipseBounds = GetMarginBounds();
        PointF center = DrawingUtils.GetCenterOfRectangle(ellipseBounds);
        float angle = GetAngleFromPerimeterPosition(perimeterPosition);
        // The point is rounded to whole pixels, so nearby perimeter positions can map to the same
        // Point.
        return Point.Round(DrawingUtils.GetPointOnCircle(center, ellipseBounds.Width / 2f, angle));
    }

    public override void ApplyBoundsConstraints()
    {
        // End nodes should be square
        RectangleF bounds = Bounds;
        float newLength = System.Math.Min(bounds.Width, bounds.Height);
        // The location stays fixed and both sides take the shorter length, so 40 by 30 bounds
        // become 30 by 30.
        SetBoundsWithoutRecalculation(new RectangleF(bounds.Location, new SizeF(newLength, newLength)), true);
    }
}
