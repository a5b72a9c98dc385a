/*
 * Draws small arrow glyphs inside a caller's rectangle. Each method first rounds the result of
 * DrawingUtils.GetSquareBounds to whole pixels, then places three points at thirds and halves of
 * that box. Outline variants stroke a round-capped pen whose width follows the graphics scale
 * factor. Filled variants fill a triangle with the same corners.
 */
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
using System.Drawing;

namespace GarreTix.Ribbon.RibbonControl;
public static class CommonShapes {
    /// <summary>
    /// Down chevron: for a 12x12 box at the origin the points are (1,4), (6,8), (11,4); thirds use
    /// integer division, so a 10-high box gives 3 and 6.
    /// </summary>
    public static void DrawDownArrow(Graphics g, Color color, Rectangle bounds) {
        var arrowBounds = Rectangle.Round(DrawingUtils.GetSquareBounds(bounds));
        // Round caps and joins soften the tips and the bend; the pen is disposed when the method
        // returns.
        using var pen = new Pen(color, 1 * g.GetScaleFactor()) {
            StartCap = System.Drawing.Drawing2D.LineCap.Round,
            EndCap = System.Drawing.Drawing2D.LineCap.Round,
            LineJoin = System.Drawing.Drawing2D.LineJoin.Round
        };

        g.DrawLines(pen, new[] {
                new Point(arrowBounds.X + 1, arrowBounds.Y + (arrowBounds.Height / 3)),
                new Point(arrowBounds.X + (arrowBounds.Width / 2), arrowBounds.Y + (arrowBounds.Height / 3) * 2),
                new Point(arrowBounds.Right - 1, arrowBounds.Y + (arrowBounds.Height / 3)) });
    }

    /// <summary>
    /// Right chevron in the middle third horizontally: a 12x12 box at the origin gives (4,1),
    /// (8,6), (4,11).
    /// </summary>
    public static void DrawRightArrow(Graphics g, Color color, Rectangle bounds) {
        var arrowBounds = Rectangle.Round(DrawingUtils.GetSquareBounds(bounds));
        using var pen = new Pen(color, 1 * g.GetScaleFactor()) {
            StartCap = System.Drawing.Drawing2D.LineCap.Round,
            EndCap = System.Drawing.Drawing2D.LineCap.Round,
            LineJoin = System.Drawing.Drawing2D.LineJoin.Round
        };

        g.DrawLines(pen, new[] {
                new Point(arrowBounds.X + arrowBounds.Width / 3, arrowBounds.Y + 1),
                new Point(arrowBounds.X + (arrowBounds.Width / 3) * 2, arrowBounds.Y + arrowBounds.Height / 2),
                new Point(arrowBounds.X + arrowBounds.Width / 3, arrowBounds.Y + arrowBounds.Height - 1) });
    }

    /// <summary>
    /// Filled form of the down chevron; the brush is the caller's and is not disposed here.
    /// </summary>
    public static void DrawDownArrow(Graphics g, Brush brush, Rectangle bounds) {
        var arrowBounds = Rectangle.Round(DrawingUtils.GetSquareBounds(bounds));
        g.FillPolygon(brush, new[] {
                new Point(arrowBounds.X + 1, arrowBounds.Y + (arrowBounds.Height / 3)),
                new Point(arrowBounds.Right - 1, arrowBounds.Y + (arrowBounds.Height / 3)),
                new Point(arrowBounds.X + (arrowBounds.Width / 2), arrowBounds.Y + (arrowBounds.Height / 3) * 2) });
    }

    /// <summary>
    /// Filled down triangle under a one-pixel bar along the top edge, inset one pixel per side;
    /// these sizes ignore the scale factor.
    /// </summary>
    public static void DrawDropDownArrow(Graphics g, Color color, Rectangle bounds) {
        var arrowBounds = Rectangle.Round(DrawingUtils.GetSquareBounds(bounds));
        using var brush = new SolidBrush(color);
        g.FillRectangle(brush, new RectangleF(arrowBounds.X + 1, arrowBounds.Y, arrowBounds.Width - 2, 1));

        g.FillPolygon(brush, new[] {
                new Point(arrowBounds.X + 1, arrowBounds.Y + (arrowBounds.Height / 3)),
                new Point(arrowBounds.Right - 1, arrowBounds.Y + (arrowBounds.Height / 3)),
                new Point(arrowBounds.X + (arrowBounds.Width / 2), arrowBounds.Y + (arrowBounds.Height / 3) * 2) });
    }

    /// <summary>
    /// Mirror of the down chevron: a 12x12 box at the origin gives (1,8), (6,4), (11,8).
    /// </summary>
    public static void DrawUpArrow(Graphics g, Color color, Rectangle bounds) {
        var arrowBounds = Rectangle.Round(DrawingUtils.GetSquareBounds(bounds));
        using var pen = new Pen(color, 1 * g.GetScaleFactor()) {
            StartCap = System.Drawing.Drawing2D.LineCap.Round,
            EndCap = System.Drawing.Drawing2D.LineCap.Round,
            LineJoin = System.Drawing.Drawing2D.LineJoin.Round
        };

        g.DrawLines(pen, new[] {
            new Point(arrowBounds.X + 1, arrowBounds.Y + arrowBounds.Height / 3 * 2),
            new Point(arrowBounds.X + arrowBounds.Width / 2, arrowBounds.Y + arrowBounds.Height / 3),
            new Point(arrowBounds.Right - 1, arrowBounds.Y + arrowBounds.Height / 3 * 2) });
    }
}
