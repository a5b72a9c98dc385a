/*
 * Builds GDI+ outline paths for rectangles whose corners are rounded, notched inward or cut
 * diagonally, and also supplies point, measurement and size helpers for custom drawing. Every path
 * builder first clamps its four corner sizes with the same pairwise rule. It then walks the
 * outline clockwise on screen, starting at the bottom-right corner and ending on the right edge.
 * Each corner value is the diameter of its arc, so the Draw and Fill round-rectangle helpers
 * double their radius arguments before calling GetRoundRectPath. The MeasureString overloads pass
 * texts of up to 30000 characters to the graphics object's own measuring. Longer texts are
 * measured by counting newline characters in the result of AddLinesToText.
 */
using System.Drawing.Drawing2D;
using GarreTix.Common.Geometry;
using GarreTix.Common.Gui;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Utils;
using ElleRen.Synchro;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace GarreTix.Common.Drawing
{
    public static partial class DrawingUtils
    {
        /// <summary>
        /// Returns a closed path whose corners are notched inward by quarter circles centered on
        /// the rectangle's corner points. Each corner value is the notch diameter, so the notch
        /// cuts c/2 into each adjoining edge.
        /// </summary>
        public static GraphicsPath GetInvertedRoundRectPath(RectangleF rect, float leftTopCorner, float rightTopCorner, float leftBottomCorner, float rightBottomCorner)
        {
            float minSize = Math.Min(rect.Width, rect.Height);
            // Each corner is clamped so that its sum with each neighbour is at most twice the
            // shared side, checked in the order left-top, right-top, left-bottom, right-bottom,
            // each against already clamped values. For example, with Width 10, leftTop 15 and
            // rightTop 12: 20 - 12 = 8 < 15, so leftTop becomes 8. rightTop then stays 12 because
            // 20 - 8 is not below 12.
            if (rect.Width * 2.0f - rightTopCorner < leftTopCorner)
                leftTopCorner = rect.Width * 2.0f - rightTopCorner;
            if (rect.Height * 2.0f - leftBottomCorner < leftTopCorner)
                leftTopCorner = rect.Height * 2.0f - leftBottomCorner;

            if (rect.Width * 2.0f - leftTopCorner < rightTopCorner)
                rightTopCorner = rect.Width * 2.0f - leftTopCorner;
            if (rect.Height * 2.0f - rightBottomCorner < rightTopCorner)
                rightTopCorner = rect.Height * 2.0f - rightBottomCorner;

            if (rect.Width * 2.0f - rightBottomCorner < leftBottomCorner)
                leftBottomCorner = rect.Width * 2.0f - rightBottomCorner;
            if (rect.Height * 2.0f - leftTopCorner < leftBottomCorner)
                leftBottomCorner = rect.Height * 2.0f - leftTopCorner;

            if (rect.Width * 2.0f - leftBottomCorner < rightBottomCorner)
                rightBottomCorner = rect.Width * 2.0f - leftBottomCorner;
            if (rect.Height * 2.0f - rightTopCorner < rightBottomCorner)
                rightBottomCorner = rect.Height * 2.0f - rightTopCorner;

            // A clamp can go negative when the neighbouring corner alone exceeds twice the side,
            // e.g. rightTop 25 on width 10 gives leftTop -5. Flooring at zero then drops that arc
            // through the > 0 checks below.
            leftTopCorner = Math.Max(leftTopCorner, 0);
            rightTopCorner = Math.Max(rightTopCorner, 0);
            leftBottomCorner = Math.Max(leftBottomCorner, 0);
            rightBottomCorner = Math.Max(rightBottomCorner, 0);

            GraphicsPath gp = new GraphicsPath();
            // The arc box is centered on the bottom-right corner point. Sweeping -90 from 270 runs
            // from (Right, Bottom - c/2) to (Right - c/2, Bottom), so the curve bends into the
            // shape.
            if (rightBottomCorner > 0)
                gp.AddArc(new RectangleF(rect.Right - rightBottomCorner / 2.0f, rect.Bottom - rightBottomCorner / 2.0f, rightBottomCorner, rightBottomCorner), 270, -90);
            // Only the bottom edge truncates its half-corner offsets to whole units. Within one
            // figure GraphicsPath joins consecutive segments with a line, so the small gap to the
            // arc end is bridged.
            gp.AddLine(new PointF(rect.Right - (int)(rightBottomCorner / 2.0f), rect.Bottom), new PointF(rect.Left + (int)(leftBottomCorner / 2.0f), rect.Bottom));
            if (leftBottomCorner > 0)
                gp.AddArc(new RectangleF(rect.Left - leftBottomCorner / 2.0f, rect.Bottom - leftBottomCorner / 2.0f, leftBottomCorner, leftBottomCorner), 0, -90);
            gp.AddLine(new PointF(rect.Left, rect.Bottom - leftBottomCorner / 2.0f), new PointF(rect.Left, rect.Top + leftTopCorner / 2.0f));
            if (leftTopCorner > 0)
                gp.AddArc(new RectangleF(rect.Left - leftTopCorner / 2.0f, rect.Top - leftTopCorner / 2.0f, leftTopCorner, leftTopCorner), 90, -90);
            gp.AddLine(new PointF(rect.Left + leftTopCorner / 2.0f, rect.Top), new PointF(rect.Right - rightTopCorner / 2.0f, rect.Top));
            if (rightTopCorner > 0)
                gp.AddArc(new RectangleF(rect.Right - rightTopCorner / 2.0f, rect.Top - rightTopCorner / 2.0f, rightTopCorner, rightTopCorner), 180, -90);
            gp.AddLine(new PointF(rect.Right, rect.Top + rightTopCorner / 2.0f), new PointF(rect.Right, rect.Bottom - rightBottomCorner / 2.0f));

            // Closing joins the right edge's end back to the first arc's start, which sits at the
            // same point unless that corner is zero.
            gp.CloseFigure();
            return gp;
        }

        /// <summary>
        /// Returns a closed rounded-rectangle path, where each corner value is the diameter of an
        /// arc drawn inside the rectangle. The corners are clamped and floored exactly as in
        /// GetInvertedRoundRectPath.
        /// </summary>
        public static GraphicsPath GetRoundRectPath(RectangleF rect, float leftTopCorner, float rightTopCorner, float leftBottomCorner, float rightBottomCorner)
        {
            float minSize = Math.Min(rect.Width, rect.Height);
            if (rect.Width * 2.0f - rightTopCorner < leftTopCorner)
                leftTopCorner = rect.Width * 2.0f - rightTopCorner;
            if (rect.Height * 2.0f - leftBottomCorner < leftTopCorner)
                leftTopCorner = rect.Height * 2.0f - leftBottomCorner;

            if (rect.Width * 2.0f - leftTopCorner < rightTopCorner)
                rightTopCorner = rect.Width * 2.0f - leftTopCorner;
            if (rect.Height * 2.0f - rightBottomCorner < rightTopCorner)
                rightTopCorner = rect.Height * 2.0f - rightBottomCorner;

            if (rect.Width * 2.0f - rightBottomCorner < leftBottomCorner)
                leftBottomCorner = rect.Width * 2.0f - rightBottomCorner;
            if (rect.Height * 2.0f - leftTopCorner < leftBottomCorner)
                leftBottomCorner = rect.Height * 2.0f - leftTopCorner;

            if (rect.Width * 2.0f - leftBottomCorner < rightBottomCorner)
                rightBottomCorner = rect.Width * 2.0f - leftBottomCorner;
            if (rect.Height * 2.0f - rightTopCorner < rightBottomCorner)
                rightBottomCorner = rect.Height * 2.0f - rightTopCorner;

            leftTopCorner = Math.Max(leftTopCorner, 0);
            rightTopCorner = Math.Max(rightTopCorner, 0);
            leftBottomCorner = Math.Max(leftBottomCorner, 0);
            rightBottomCorner = Math.Max(rightBottomCorner, 0);
            GraphicsPath gp = new GraphicsPath();
            // Each arc box is c by c and sits in its corner. A corner value of 8 therefore gives a
            // radius of 4, and the edges start and stop c/2 from the corner, matching the arc
            // ends.
            if (rightBottomCorner > 0)
                gp.AddArc(new RectangleF(rect.Right - rightBottomCorner, rect.Bottom - rightBottomCorner, rightBottomCorner, rightBottomCorner), 0, 90);
            // Bottom-edge endpoints are truncated to whole units as in the inverted path; the
            // figure joins them to the arcs with connecting lines.
            gp.AddLine(new PointF(rect.Right - (int)(rightBottomCorner / 2.0f), rect.Bottom), new PointF(rect.Left + (int)(leftBottomCorner / 2.0f), rect.Bottom));
            if (leftBottomCorner > 0)
                gp.AddArc(new RectangleF(rect.Left, rect.Bottom - leftBottomCorner, leftBottomCorner, leftBottomCorner), 90, 90);
            gp.AddLine(new PointF(rect.Left, rect.Bottom - leftBottomCorner / 2.0f), new PointF(rect.Left, rect.Top + leftTopCorner / 2.0f));
            if (leftTopCorner > 0)
                gp.AddArc(new RectangleF(rect.Left, rect.Top, leftTopCorner, leftTopCorner), 180, 90);
            gp.AddLine(new PointF(rect.Left + leftTopCorner / 2.0f, rect.Top), new PointF(rect.Right - rightTopCorner / 2.0f, rect.Top));
            if (rightTopCorner > 0)
                gp.AddArc(new RectangleF(rect.Right - rightTopCorner, rect.Top, rightTopCorner, rightTopCorner), 270, 90);
            gp.AddLine(new PointF(rect.Right, rect.Top + rightTopCorner / 2.0f), new PointF(rect.Right, rect.Bottom - rightBottomCorner / 2.0f));

            // All four corners being zero still yields a plain four-edge rectangle, because the
            // edge lines are added unconditionally.
            gp.CloseFigure();
            return gp;
        }
        /// <summary>
        /// Works like GetRoundRectPath, except that each corner whose snipped flag is set gets a
        /// straight diagonal instead of an arc. The diagonal joins the two points c/2 from the
        /// corner along the adjoining edges.
        /// </summary>
        public static GraphicsPath GetRoundSnippedRectPath(RectangleF rect, float leftTopCorner, float rightTopCorner, float leftBottomCorner, float rightBottomCorner,
            bool leftTopSnipped = false, bool rightTopSnipped = false,
            bool leftBottomSnipped = false, bool rightBottomSnipped = false)
        {
            float minSize = Math.Min(rect.Width, rect.Height);
            if (rect.Width * 2.0f - rightTopCorner < leftTopCorner)
                leftTopCorner = rect.Width * 2.0f - rightTopCorner;
            if (rect.Height * 2.0f - leftBottomCorner < leftTopCorner)
                leftTopCorner = rect.Height * 2.0f - leftBottomCorner;

            if (rect.Width * 2.0f - leftTopCorner < rightTopCorner)
                rightTopCorner = rect.Width * 2.0f - leftTopCorner;
            if (rect.Height * 2.0f - rightBottomCorner < rightTopCorner)
                rightTopCorner = rect.Height * 2.0f - rightBottomCorner;

            if (rect.Width * 2.0f - rightBottomCorner < leftBottomCorner)
                leftBottomCorner = rect.Width * 2.0f - rightBottomCorner;
            if (rect.Height * 2.0f - leftTopCorner < leftBottomCorner)
                leftBottomCorner = rect.Height * 2.0f - leftTopCorner;

            if (rect.Width * 2.0f - leftBottomCorner < rightBottomCorner)
                rightBottomCorner = rect.Width * 2.0f - leftBottomCorner;
            if (rect.Height * 2.0f - rightTopCorner < rightBottomCorner)
                rightBottomCorner = rect.Height * 2.0f - rightTopCorner;

            leftTopCorner = Math.Max(leftTopCorner, 0);
            rightTopCorner = Math.Max(rightTopCorner, 0);
            leftBottomCorner = Math.Max(leftBottomCorner, 0);
            rightBottomCorner = Math.Max(rightBottomCorner, 0);
            GraphicsPath gp = new GraphicsPath();
            // The else belongs to the inner if, so a zero corner gets neither arc nor diagonal
            // whatever its flag; the snip endpoints match the arc endpoints they replace.
            if (rightBottomCorner > 0)
                if (rightBottomSnipped)
                    gp.AddLine(new PointF(rect.Right, rect.Bottom - (rightBottomCorner / 2.0f)), new PointF(rect.Right - (int)(rightBottomCorner / 2.0f), rect.Bottom));
                else
                    gp.AddArc(new RectangleF(rect.Right - rightBottomCorner, rect.Bottom - rightBottomCorner, rightBottomCorner, rightBottomCorner), 0, 90);
            gp.AddLine(new PointF(rect.Right - (int)(rightBottomCorner / 2.0f), rect.Bottom), new PointF(rect.Left + (int)(leftBottomCorner / 2.0f), rect.Bottom));
            if (leftBottomCorner > 0)
                if (leftBottomSnipped)
                    gp.AddLine(new PointF(rect.Left + (int)(leftBottomCorner / 2.0f), rect.Bottom), new PointF(rect.Left, rect.Bottom - (leftBottomCorner / 2.0f)));
                else
                    gp.AddArc(new RectangleF(rect.Left, rect.Bottom - leftBottomCorner, leftBottomCorner, leftBottomCorner), 90, 90);
            gp.AddLine(new PointF(rect.Left, rect.Bottom - leftBottomCorner / 2.0f), new PointF(rect.Left, rect.Top + leftTopCorner / 2.0f));
            if (leftTopCorner > 0)
                if (leftTopSnipped)
                    gp.AddLine(new PointF(rect.Left, rect.Top + (leftTopCorner / 2.0f)), new PointF(rect.Left + (leftTopCorner / 2.0f), rect.Top));
                else
                    gp.AddArc(new RectangleF(rect.Left, rect.Top, leftTopCorner, leftTopCorner), 180, 90);
            gp.AddLine(new PointF(rect.Left + leftTopCorner / 2.0f, rect.Top), new PointF(rect.Right - rightTopCorner / 2.0f, rect.Top));
            if (rightTopCorner > 0)
                if (rightTopSnipped)
                    gp.AddLine(new PointF(rect.Right - rightTopCorner / 2.0f, rect.Top), new PointF(rect.Right, rect.Top + rightTopCorner / 2.0f));
                else
                    gp.AddArc(new RectangleF(rect.Right - rightTopCorner, rect.Top, rightTopCorner, rightTopCorner), 270, 90);
            gp.AddLine(new PointF(rect.Right, rect.Top + rightTopCorner / 2.0f), new PointF(rect.Right, rect.Bottom - rightBottomCorner / 2.0f));

            gp.CloseFigure();
            return gp;
        }

        /// <summary>
        /// Builds the rounded outline as open figures so that chosen sides can be left out while
        /// every nonzero corner arc is still added. It has no final CloseFigure, so drawing with a
        /// pen leaves the outline open where a side is omitted. Clamping matches GetRoundRectPath.
        /// </summary>
        public static GraphicsPath GetPartialRoundRectPath(RectangleF rect, float leftTopCorner, float rightTopCorner, float leftBottomCorner, float rightBottomCorner,
            bool leftIncluded = true, bool topIncluded = true, bool rightIncluded = true, bool bottomIncluded = true)
        {
            var minSize = Math.Min(rect.Width, rect.Height);
            if (rect.Width * 2.0f - rightTopCorner < leftTopCorner)
                leftTopCorner = rect.Width * 2.0f - rightTopCorner;
            if (rect.Height * 2.0f - leftBottomCorner < leftTopCorner)
                leftTopCorner = rect.Height * 2.0f - leftBottomCorner;

            if (rect.Width * 2.0f - leftTopCorner < rightTopCorner)
                rightTopCorner = rect.Width * 2.0f - leftTopCorner;
            if (rect.Height * 2.0f - rightBottomCorner < rightTopCorner)
                rightTopCorner = rect.Height * 2.0f - rightBottomCorner;

            if (rect.Width * 2.0f - rightBottomCorner < leftBottomCorner)
                leftBottomCorner = rect.Width * 2.0f - rightBottomCorner;
            if (rect.Height * 2.0f - leftTopCorner < leftBottomCorner)
                leftBottomCorner = rect.Height * 2.0f - leftTopCorner;

            if (rect.Width * 2.0f - leftBottomCorner < rightBottomCorner)
                rightBottomCorner = rect.Width * 2.0f - leftBottomCorner;
            if (rect.Height * 2.0f - rightTopCorner < rightBottomCorner)
                rightBottomCorner = rect.Height * 2.0f - rightTopCorner;

            leftTopCorner = Math.Max(leftTopCorner, 0);
            rightTopCorner = Math.Max(rightTopCorner, 0);
            leftBottomCorner = Math.Max(leftBottomCorner, 0);
            rightBottomCorner = Math.Max(rightBottomCorner, 0);
            GraphicsPath gp = new GraphicsPath();
            gp.StartFigure();
            if (rightBottomCorner > 0)
                gp.AddArc(new RectangleF(rect.Right - rightBottomCorner, rect.Bottom - rightBottomCorner, rightBottomCorner, rightBottomCorner), 0, 90);
            // Starting a new figure instead of adding the bottom line keeps GraphicsPath from
            // joining the bottom-right arc to the bottom-left arc with a connecting line.
            if (bottomIncluded)
                gp.AddLine(new PointF(rect.Right - (int)(rightBottomCorner / 2.0f), rect.Bottom), new PointF(rect.Left + (int)(leftBottomCorner / 2.0f), rect.Bottom));
            else
                gp.StartFigure();
            if (leftBottomCorner > 0)
                gp.AddArc(new RectangleF(rect.Left, rect.Bottom - leftBottomCorner, leftBottomCorner, leftBottomCorner), 90, 90);
            if (leftIncluded)
                gp.AddLine(new PointF(rect.Left, rect.Bottom - leftBottomCorner / 2.0f), new PointF(rect.Left, rect.Top + leftTopCorner / 2.0f));
            else
                gp.StartFigure();
            if (leftTopCorner > 0)
                gp.AddArc(new RectangleF(rect.Left, rect.Top, leftTopCorner, leftTopCorner), 180, 90);
            if (topIncluded)
                gp.AddLine(new PointF(rect.Left + leftTopCorner / 2.0f, rect.Top), new PointF(rect.Right - rightTopCorner / 2.0f, rect.Top));
            else
            {
                // Only the omitted top side closes the current figure before starting another.
                // Closing adds a line back to that figure's first point.
                gp.CloseFigure();
                gp.StartFigure();
            }
            if (rightTopCorner > 0)
                gp.AddArc(new RectangleF(rect.Right - rightTopCorner, rect.Top, rightTopCorner, rightTopCorner), 270, 90);
            if (rightIncluded)
                gp.AddLine(new PointF(rect.Right, rect.Top + rightTopCorner / 2.0f), new PointF(rect.Right, rect.Bottom - rightBottomCorner / 2.0f));
            else
                gp.StartFigure();

            // With all sides included, the right edge ends where the first arc began, so the
            // single open figure still looks closed when stroked.
            return gp;
        }

        /// <summary>
        /// Swaps X with Y and Width with Height, which mirrors the rectangle across the diagonal
        /// line y = x. For example, (2, 5, 10, 3) becomes (5, 2, 3, 10).
        /// </summary>
        public static RectangleF TransposeRectangle(RectangleF bounds)
        {
            return new RectangleF(bounds.Y, bounds.X, bounds.Height, bounds.Width);
        }

        public static Rectangle TransposeRectangle(Rectangle bounds)
        {
            return new Rectangle(bounds.Y, bounds.X, bounds.Height, bounds.Width);
        }

        /// <summary>
        /// Wraps the GDI+ Graphics in GdiGraphics and forwards to the IGraphics overload. The
        /// Rectangle converts implicitly to RectangleF.
        /// </summary>
        public static void DrawRoundRectangle(Graphics g, Pen pen, Rectangle bounds, float leftTopCorner, float rightTopCorner, float leftBottomCorner, float rightBottomCorner)
        {
            DrawRoundRectangle(new GdiGraphics(g), pen, bounds, leftTopCorner, rightTopCorner, leftBottomCorner, rightBottomCorner);
        }

        public static void FillRoundRectangle(Graphics g, Brush brush, Rectangle bounds, float leftTopCorner, float rightTopCorner, float leftBottomCorner, float rightBottomCorner)
        {
            FillRoundRectangle(new GdiGraphics(g), brush, bounds, leftTopCorner, rightTopCorner, leftBottomCorner, rightBottomCorner);
        }

        /// <summary>
        /// Corner arguments here are radii: doubling turns them into the diameters GetRoundRectPath
        /// expects, so a radius of 4 gives an 8 by 8 arc box.
        /// </summary>
        public static void DrawRoundRectangle(IGraphics g, Pen pen, RectangleF rect, float leftTopCorner, float rightTopCorner, float leftBottomCorner, float rightBottomCorner)
        {
            leftTopCorner *= 2.0f;
            rightTopCorner *= 2.0f;
            leftBottomCorner *= 2.0f;
            rightBottomCorner *= 2.0f;
            g.DrawPath(pen, GetRoundRectPath(rect, leftTopCorner, rightTopCorner, leftBottomCorner, rightBottomCorner));
        }

        /// <summary>
        /// Converts the integer rectangle to RectangleF field by field and forwards to the float
        /// overload, which does the radius doubling.
        /// </summary>
        public static void FillRoundRectangle(IGraphics g, Brush brush, Rectangle rect, float leftTopCorner, float rightTopCorner, float leftBottomCorner, float rightBottomCorner)
        {
            FillRoundRectangle(g, brush, new RectangleF(rect.X, rect.Y, rect.Width, rect.Height), leftTopCorner, rightTopCorner, leftBottomCorner, rightBottomCorner);
        }

        public static void FillRoundRectangle(IGraphics g, Brush brush, RectangleF rect, float leftTopCorner, float rightTopCorner, float leftBottomCorner, float rightBottomCorner)
        {
            leftTopCorner *= 2.0f;
            rightTopCorner *= 2.0f;
            leftBottomCorner *= 2.0f;
            rightBottomCorner *= 2.0f;
            g.FillPath(brush, GetRoundRectPath(rect, leftTopCorner, rightTopCorner, leftBottomCorner, rightBottomCorner));
        }

        /// <summary>
        /// Fills the rounded rectangle, then overlays its top half with a white gradient that fades
        /// from alpha 170 at the top to 60. The overlay is clipped to the rounded shape so it does
        /// not spill past the corners.
        /// </summary>
        public static void FillGlossRoundRectangle(Graphics g, Brush brush, RectangleF rect, float leftTopCorner, float rightTopCorner, float leftBottomCorner, float rightBottomCorner)
        {
            // Returns early on a zero width or height, before any path or clip is created.
            if (rect.Width == 0 || rect.Height == 0)
                return;
            leftTopCorner *= 2.0f;
            rightTopCorner *= 2.0f;
            leftBottomCorner *= 2.0f;
            rightBottomCorner *= 2.0f;
            GraphicsPath gp = GetRoundRectPath(rect, leftTopCorner, rightTopCorner, leftBottomCorner, rightBottomCorner);
            // The current clip is kept so it can be restored once the gloss has been drawn.
            Region oldRegion = g.Clip;
            g.FillPath(brush, gp);
            // Intersecting the clip with the path confines the rectangular gloss fill to the
            // rounded outline.
            g.SetClip(gp, CombineMode.Intersect);
            // The height uses integer division after truncation, e.g. a height of 7.9 becomes 7
            // and then 3.
            Rectangle glossBounds = new Rectangle((int)(rect.X), (int)(rect.Y), (int)(rect.Width), (int)(rect.Height) / 2);
            // The size check keeps an empty rectangle away from LinearGradientBrush, whose
            // constructor rejects a zero width or height.
            if (glossBounds.Width > 0 && glossBounds.Height > 0)
                g.FillRectangle(new LinearGradientBrush(glossBounds, Color.FromArgb(170, Color.White), Color.FromArgb(60, Color.White), LinearGradientMode.Vertical), glossBounds);
            // Restoring the clip here keeps later drawing on this Graphics from being confined to
            // the path.
            g.Clip = oldRegion;
        }

        /// <summary>
        /// Draws a three-point check mark with a 3-unit pen inside the largest square centered in
        /// bounds. When no color is given it uses ApplicationRenderer.BasicStyle.CheckSymbolColor.
        /// </summary>
        public static void DrawCheck(this Graphics g, Rectangle bounds, int deflate = 2, Color? color = default(Color?))
        {
            int s = Math.Min(bounds.Width, bounds.Height);
            // The square's side is the shorter bounds side, and it is centered on the longer one;
            // bounds of 20 by 16 give a 16 by 16 square offset 2 to the right.
            Rectangle checkBounds = new Rectangle(bounds.X + (bounds.Width - s) / 2, bounds.Y + (bounds.Height - s) / 2, s, s);
            // Inflating by -deflate shrinks each side by deflate, so the square loses 2 * deflate
            // in size. In the example above, the 16 by 16 square becomes 12 by 12.
            checkBounds.Inflate(-deflate, -deflate);
            // The points are the left edge at two thirds of the height, the bottom at one third of
            // the width, and the top-right corner. With a 12 by 12 square the first point is at y
            // + 12 / 3 * 2 = y + 8, using integer division.
            using (Pen secondPen = new Pen(color ?? ApplicationRenderer.BasicStyle.CheckSymbolColor, 3))
                g.DrawLines(secondPen, new Point[] { new Point(checkBounds.X, checkBounds.Y + checkBounds.Height / 3 * 2), new Point(checkBounds.X + checkBounds.Width / 3, checkBounds.Bottom), new Point(checkBounds.Right, checkBounds.Y) });
        }

        /// <summary>
        /// Returns a path holding one polygon, or an empty path when fewer than three points are
        /// given.
        /// </summary>
        public static GraphicsPath PolygonToPath(IEnumerable<PointF> points)
        {
            GraphicsPath ret = new GraphicsPath();
            // The nested else binds to the array test. An array is passed as is, while any other
            // sequence is copied with ToArray, which enumerates it a second time after Count.
            if (points.Count() > 2)
                if (points is PointF[] pointsArray)
                    ret.AddPolygon(pointsArray);
                else
                    ret.AddPolygon(points.ToArray());
            return ret;
        }

        /// <summary>
        /// Degree overload of GetPointOnRectEdgeRad; the angle is converted with
        /// MathUtils.DegreeToRad.
        /// </summary>
        public static PointF GetPointOnRectEdge(double angle, RectangleF bounds)
        {
            return GetPointOnRectEdgeRad(MathUtils.DegreeToRad(angle), bounds);
        }

        /// <summary>
        /// Finds where a ray from the rectangle's center at the given angle meets its border. The
        /// angle is taken counterclockwise from the positive x axis, so positive angles point up on
        /// screen. For a 10 by 10 rectangle at the origin, 0 gives (10, 5) and pi/2 gives roughly
        /// (5, 0).
        /// </summary>
        public static PointF GetPointOnRectEdgeRad(double angle, RectangleF rect)
        {
            double m_pi2 = 2 * Math.PI;

            double l_angle = angle;
            // Folds the angle into [-pi, pi] so the sector tests below cover every input.
            while (l_angle < -Math.PI)
                l_angle += m_pi2;
            while (l_angle > Math.PI)
                l_angle -= m_pi2;

            // alpha is the angle from the center to the top-right corner, and it splits the circle
            // into the four sides. theta is the slope that is scaled into the offset along the
            // chosen side.
            double alpha = Math.Atan2(rect.Height, rect.Width);
            double theta = Math.Tan(l_angle);

            int position = 0;

            // Position 1 is the right side, 2 the top, 3 the left and 4 the bottom. An angle of
            // exactly -alpha falls to the bottom, and exactly -pi falls to the left.
            if ((l_angle > -alpha) && (l_angle <= alpha))
                position = 1;
            else if ((l_angle > alpha) && (l_angle <= Math.PI - alpha))
                position = 2;
            else if ((l_angle > (Math.PI - alpha)) || (l_angle <= -(Math.PI - alpha)))
                position = 3;
            else
                position = 4;

            // pos starts at the center, measured relative to the rectangle's origin; the offset by
            // rect.X and rect.Y is added only at the end.
            PointF pos = new PointF(rect.Width / 2, rect.Height / 2);

            // sideY is -1 for the right and top because screen y grows downward while the angle
            // grows upward.
            int sideX = 1;
            int sideY = 1;
            if (position == 1)
                sideY = -1;
            else if (position == 2)
                sideY = -1;
            else if (position == 3)
                sideX = -1;
            else if (position == 4)
                sideX = -1;

            // For the left and right sides, x sits on the side and y moves by half the width times
            // the slope. For example, a 45 degree angle on a 10 by 20 rectangle gives y = 10 - 5 =
            // 5.
            if ((position == 1) || (position == 3))
            {
                pos.X += sideX * (rect.Width / 2);
                pos.Y += sideY * (rect.Width / 2) * (float)theta;
            }
            else
            {
                // For the top and bottom, y sits on the side and x moves by half the height over
                // the slope. Near pi/2 the tangent is huge, so x stays close to the center.
                pos.X += sideX * (rect.Height / (2 * (float)theta));
                pos.Y += sideY * (rect.Height / 2);
            }

            // Shifts the result from rectangle-relative to absolute coordinates.
            return new PointF(pos.X + rect.X, pos.Y + rect.Y);
        }


        /// <summary>
        /// Maps a sequence index to a cell of an n by n grid, spiralling inward ring by ring. Each
        /// ring goes down its left column, right along its bottom row, up its right column and left
        /// along its top row. For n = 3 the keys 0 to 7 run (0,0), (0,1), (0,2), (1,2), (2,2),
        /// (2,1), (2,0), (1,0), and key 8 is the center (1,1). Keys run from 0 to n*n - 1; for n
        /// below 2 the loop does not run and the result is empty.
        /// </summary>
        public static Dictionary<int, Point> GetSquareSpiralPositions(int n)
        {
            Dictionary<int, Point> result = new Dictionary<int, Point>();
            int total = 0;
            // The number of rings is n / 2 by integer division; an odd n leaves a single center
            // cell that no ring covers.
            for (int i = 0; i < n / 2; i++)
            {
                // Each side of ring i has edge cells, leaving out one corner so that the four
                // sides together cover the ring once. For n = 4, ring 0 has 3 cells per side and
                // ring 1 has 1, so 12 + 4 = 16 cells in all.
                int edge = n - i * 2 - 1;
                for (int j = 0; j < 4 /* edges of the square */ * edge; total++, j++)
                {
                    // kk selects the side, from 0 to 3, and k is the step along it.
                    int kk = j / edge;
                    int k = j % edge;
                    int toBottom = n - i - 1;
                    switch (kk)
                    {
                        // Left column, top to bottom, at x = i.
                        case 0:
                            result.Add(total, new Point(i, k + i));
                            break;
                        // Bottom row, left to right, at y = n - i - 1.
                        case 1:
                            result.Add(total, new Point(k + i, toBottom));
                            break;
                        // Right column, bottom to top.
                        case 2:
                            result.Add(total, new Point(toBottom, toBottom - k));
                            break;
                        // Top row, right to left, ending next to the ring's starting cell.
                        case 3:
                            result.Add(total, new Point(toBottom - k, i));
                            break;
                    }
                }
                // The check sits inside the ring loop, so ContainsKey keeps the center from being
                // added twice when there are several rings.
                if (n % 2 == 1)
                    if (!result.ContainsKey(n * n - 1))
                        result.Add(n * n - 1, new Point(n / 2, n / 2));
            }
            return result;
        }

        /// <summary>
        /// Places point index of count on a spiral inscribed in bounds that turns folds times while
        /// its radius shrinks linearly from the full half-size to zero. Angles grow clockwise on
        /// screen, because y grows downward.
        /// </summary>
        public static PointF GetSpiralPoint(RectangleF bounds, int index, int count, int folds = 3)
        {
            // For example, with count 12 and folds 3, index 4 gives 4 * 2 pi / 12 * 3 = 2 pi,
            // which points right.
            float pos = (float)(index * 2 * Math.PI / count * folds);
            // Index 4 of 12 gives a radius of 1 - 4/12, about 0.67, so in that example x =
            // bounds.X + W / 2 * 1.67.
            float radius = 1.0f - (float)index / (float)count;
            float x = (float)(bounds.Width / 2.0f * (1 + radius * Math.Cos(pos))) + bounds.X;
            float y = (float)(bounds.Height / 2.0f * (1 + radius * Math.Sin(pos))) + bounds.Y;
            return new PointF(x, y);
        }

        /// <summary>
        /// Returns the vertices of a star whose points alternate between the outer ellipse of
        /// bounds and an inner ellipse scaled by tipSize. They are spaced 360 / count degrees
        /// apart, so count 10 gives 36 degree steps.
        /// </summary>
        public static PointF GetStarPoint(RectangleF bounds, int index, int count, float tipSize = 0.5f)
        {
            float angle = 360.0f / count * index;
            PointF center = GetCenterOfRectangle(bounds);
            // Odd indexes lie on the full ellipse and even ones on the inner one, so index 0 is an
            // inner vertex.
            if (index % 2 == 1)
                return GetPointOnEllipseByAngle(center, bounds.Width / 2.0f, bounds.Height / 2.0f, angle);
            else
                return GetPointOnEllipseByAngle(center, bounds.Width / 2.0f * tipSize, bounds.Height / 2.0f * tipSize, angle);
        }

        /// <summary>
        /// Returns where a ray from the center of bounds, pointing along direction, leaves the
        /// rectangle. The direction is in screen coordinates, with y pointing down. For example,
        /// direction (3, 4) on bounds (0, 0, 10, 10) normalizes to (0.6, 0.8). Since 5 * 0.8 / 0.6
        /// = 6.67 exceeds 5, it hits the bottom at (8.75, 10).
        /// </summary>
        public static PointF PointOnBounds(RectangleF bounds, PointF direction)
        {
            direction = NormalizeVector(direction);

            //Moving along directional vector from center bounds check if we hit the left/right bounds or top/bottom bounds (the minimal bounding box edges)
            var halfSize = new SizeF(bounds.Width / 2.0f, bounds.Height / 2.0f);
            var v = direction;
            // This is the y offset at which the ray's line reaches a vertical side. A zero X
            // component gives infinity rather than an exception in float division, which sends the
            // ray to the top or bottom branch.
            var possibleLengthToSideBounds = halfSize.Width * v.Y / v.X;
            // If that offset still fits within half the height, the ray meets a left or right side
            // before the top or bottom.
            if (Math.Abs(possibleLengthToSideBounds) < halfSize.Height)
            {
                //we are on left or right bounds
                return new PointF(
                    bounds.X + bounds.Width / 2.0f + halfSize.Width * (direction.X < 0 ? -1 : 1),
                    bounds.Y + bounds.Height / 2.0f + possibleLengthToSideBounds
                );
            }
            else
            {
                //Top or bottom bounds
                return new PointF(
                    bounds.X + bounds.Width / 2.0f + halfSize.Height * v.X / v.Y,
                    bounds.Y + bounds.Height / 2.0f + halfSize.Height * (direction.Y < 0 ? -1 : 1)
                );
            }
        }

        /// <summary>
        /// Scales the vector to length 1; a zero vector yields NaN components, because the division
        /// is 0 / 0.
        /// </summary>
        private static PointF NormalizeVector(PointF vector)
        {
            var length = Math.Abs((float)Math.Sqrt(vector.X * vector.X + vector.Y * vector.Y));
            vector.X /= length;
            vector.Y /= length;
            return vector;
        }
        /// <summary>
        /// Builds the direction as (cos, sin) of the angle. Because screen y points down, positive
        /// angles turn clockwise from the right.
        /// </summary>
        public static PointF PointOnBounds(RectangleF bounds, float angleInDegrees)
        {
            var angleInRad = (float)MathUtils.DegreeToRad(angleInDegrees);
            return PointOnBounds(bounds, new PointF((float)Math.Cos(angleInRad), (float)Math.Sin(angleInRad)));
        }

        /// <summary>
        /// Measures text wrapped to maxWidth, with a practically unlimited layout height of
        /// 10,000,000. Null or empty text measures as zero width and one font height.
        /// </summary>
        public static SizeF MeasureString(Graphics g, string text, Font font, float maxWidth, StringFormat sf = null)
        {
            if (string.IsNullOrEmpty(text))
                return new SizeF(0, font.Height);

            int maxTextLengthToUseBuiltInGdipMeasure = 30000;
            // Up to 30000 characters are measured by GDI+ directly, with or without the caller's
            // StringFormat.
            if (text.Length <= maxTextLengthToUseBuiltInGdipMeasure)
            {
                if (sf == null)
                    return g.MeasureString(text, font, new SizeF(maxWidth, 10000000.0f));
                else
                    return g.MeasureString(text, font, new SizeF(maxWidth, 10000000.0f), sf);
            }

            float height = g.MeasureString("ajáAáX,!", font, 10000).Height;
            float width = 0;
            // For longer text, the width comes from the out parameter of AddLinesToText on a
            // GdiGraphics wrapper.
            var s = new GdiGraphics(g).AddLinesToText(text, font, (int)maxWidth, out width);
            var numberOfNewLines = s.Count(x => x == '\n');

            // The height is the number of '\n' characters in the returned text times font.Height.
            // A result with 5 newlines at font height 12 therefore measures 60 high.
            return new SizeF(width, numberOfNewLines * font.Height);
        }

        /// <summary>
        /// Size-bounded variant. Up to 30000 characters are passed straight to GDI+ with maxSize
        /// and sf; empty text measures as zero width and one font height.
        /// </summary>
        public static SizeF MeasureString(Graphics g, string text, Font font, SizeF maxSize = default, StringFormat sf = null)
        {
            if (string.IsNullOrEmpty(text))
                return new SizeF(0, font.Height);

            int maxTextLengthToUseBuiltInGdipMeasure = 30000;
            if (text.Length <= maxTextLengthToUseBuiltInGdipMeasure)
                return g.MeasureString(text, font, maxSize, sf);

            float width = 0;
            var s = new GdiGraphics(g).AddLinesToText(text, font, (int)maxSize.Width, out width);
            var numberOfNewLines = s.Count(x => x == '\n');
            var heightOfOneLine = g.MeasureString("ajáAáX,!", font, 10000).Height;

            // A maxSize height of zero means no height limit for the long-text path. Otherwise the
            // counted height is capped at maxSize.Height.
            if (maxSize.Height == 0)
                return new SizeF(width, numberOfNewLines * heightOfOneLine);
            else
                return new SizeF(width, Math.Min(maxSize.Height, numberOfNewLines * heightOfOneLine));
        }

        /// <summary>
        /// Forwards with a layout height of 10,000,000, so the long-text cap in the size overload
        /// has no practical effect.
        /// </summary>
        public static SizeF MeasureString(IGraphics g, string text, Font font, float maxWidth, StringFormat sf = null)
        {
            return MeasureString(g, text, font, new SizeF(maxWidth, 10000000.0f), sf);
        }

        /// <summary>
        /// Same logic as the Graphics size overload, but it measures and adds line breaks through
        /// the IGraphics abstraction itself.
        /// </summary>
        public static SizeF MeasureString(IGraphics g, string text, Font font, SizeF maxSize = default, StringFormat sf = null)
        {
            if (string.IsNullOrEmpty(text))
                return new SizeF(0, font.Height);

            int maxTextLengthToUseBuiltInGdipMeasure = 30000;
            if (text.Length <= maxTextLengthToUseBuiltInGdipMeasure)
                return g.MeasureString(text, font, maxSize, sf);

            float width = 0;
            // Width and newline count both come from AddLinesToText, and the line height comes
            // from measuring a fixed sample string with the same font.
            var s = g.AddLinesToText(text, font, (int)maxSize.Width, out width);
            var numberOfNewLines = s.Count(x => x == '\n');
            var heightOfOneLine = g.MeasureString("ajáAáX,!", font, 10000).Height;

            if (maxSize.Height == 0)
                return new SizeF(width, numberOfNewLines * heightOfOneLine);
            else
                return new SizeF(width, Math.Min(maxSize.Height, numberOfNewLines * heightOfOneLine));
        }

        /// <summary>
        /// Sums the lengths of consecutive segments. With fewer than two points the loop does not
        /// run and the result is 0.
        /// </summary>
        public static double GetLengthOfPolyline(IList<PointF> points)
        {
            double length = 0;
            // Each segment's length comes from a Line built from the pair of points and its
            // GetLength.
            for (int i = 0; i < points.Count - 1; i++)
            {
                length += new Line(points[i], points[i + 1]).GetLength();
            }
            return length;
        }

        /// <summary>
        /// Keeps the position and sets the size to zero. Rectangle is a struct, so the caller's
        /// rectangle is left unchanged.
        /// </summary>
        public static Rectangle GetEmptyRectangleAtPosition(Rectangle bounds)
        {
            bounds.Width = 0;
            bounds.Height = 0;
            return bounds;
        }
    }
}
