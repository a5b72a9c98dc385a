using System.Drawing;
using System.Drawing.Drawing2D;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Circuit;

/// <summary>
/// Drawing helper for circuit logic gates.
/// </summary>
public static class DrawingHelper
{

	/// <summary>
	/// Draws the closed outline of an AND gate: a flat left edge with a rounded right side made of
	/// two Bezier halves that meet at the right-middle point.
	/// </summary>
	public static void DrawAndBody(DiagramDrawer drawer, DrawingParameters param, ItemStyle style, RectangleF bodyBounds)
	{
        using var path = new GraphicsPath();
        path.StartFigure();

        // Top half
        var p0 = new PointF(bodyBounds.X, bodyBounds.Y);
        var p1 = new PointF(bodyBounds.Right, bodyBounds.Y);
        var p2 = new PointF(bodyBounds.Right, bodyBounds.Y + bodyBounds.Height / 2f);
        // This equals p1, the top-right corner, so the top half bows out toward that corner before
        // it curves down to p2.
        var p3 = new PointF(p2.X, p1.Y);
        var p4 = new PointF(p2.X, p2.Y);
        path.AddBezier(p0, p3, p4, p2);

        // Bottom half
        var p5 = new PointF(bodyBounds.X, bodyBounds.Bottom);
        var p6 = new PointF(bodyBounds.Right, bodyBounds.Bottom);
        // p7 equals p2 and p8 equals the bottom-right corner, mirroring the top half. For bounds
        // (0,0,40,20) both halves meet at (40,10).
        var p7 = new PointF(p2.X, p2.Y);
        var p8 = new PointF(p2.X, p6.Y);
        path.AddBezier(p2, p7, p8, p5);

        // Closing the figure adds the straight left edge from the bottom-left corner back to the
        // top-left corner.
        path.CloseFigure();
        // The fill is drawn before the border so the outline stays visible on top of it.
        drawer.DrawPathBackground(style, path, bodyBounds);
        drawer.DrawPathBorder(style, path, bodyBounds);
	}

	/// <summary>
	/// Draws the closed OR gate outline: two outer curves meet at a point on the right-middle, and
	/// a concave back curve runs along the left side.
	/// </summary>
	public static void DrawOrBody(DiagramDrawer drawer, DrawingParameters param, ItemStyle style, RectangleF bodyBounds)
	{
        // Key control geometry points relative to bodyBounds
        float left = bodyBounds.Left, top = bodyBounds.Top;
        float h = bodyBounds.Height;
        float midY = top + h / 2f;
        // q and cx are offsets, not coordinates. For width 40 and height 20 they are 10 and 20,
        // which puts the back-curve controls at (10,5) and (10,15).
        float q = bodyBounds.Width * 0.25f;
        float cx = bodyBounds.Width * 0.5f;

        var p0 = new PointF(left, top);
        var p1 = new PointF(left + cx, top);
        var p2 = new PointF(bodyBounds.Right, midY);
        var p3 = new PointF(bodyBounds.Right - q, top);
        var p4 = new PointF(bodyBounds.Right - q, top + h);
        var p5 = new PointF(left, top + h);
        var p6 = new PointF(left + cx, top + h);
        var p8 = new PointF(left + q, midY - h * 0.25f);
        var p9 = new PointF(left + q, midY + h * 0.25f);

        using var path = new GraphicsPath();
        path.AddBezier(p0, p1, p3, p2);
        path.AddBezier(p2, p4, p6, p5);
        // The back curve runs from bottom to top with controls indented by q, so the left edge
        // bows inward.
        path.AddBezier(p5, p9, p8, p0);
        path.CloseFigure();

        drawer.DrawPathBackground(style, path, bodyBounds);
        drawer.DrawPathBorder(style, path, bodyBounds);
	}

	/// <summary>
	/// Draws only the concave back curve of the OR shape, as an open path with a border and no
	/// fill. Its points match DrawOrBody, so the two line up for the same bounds.
	/// </summary>
	public static void DrawBodyCurve(DiagramDrawer drawer, DrawingParameters param, ItemStyle style, RectangleF bodyBounds)
	{
        float left = bodyBounds.Left, top = bodyBounds.Top;
        float h = bodyBounds.Height;
        float midY = top + h / 2f;
        float q = bodyBounds.Width * 0.25f;

        var p0 = new PointF(left, top);
        var p5 = new PointF(left, top + h);
        var p8 = new PointF(left + q, midY - h * 0.25f);
        var p9 = new PointF(left + q, midY + h * 0.25f);

        using var path = new GraphicsPath();
        path.AddBezier(p5, p9, p8, p0);
        drawer.DrawPathBorder(style, path, bodyBounds);
	}
}
