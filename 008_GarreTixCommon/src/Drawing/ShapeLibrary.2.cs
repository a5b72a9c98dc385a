/*
 * Builds outline geometry for icons and simple shapes from a bounding RectangleF, returning either
 * polygon vertex arrays (PointF[]) or new GraphicsPath objects that the caller owns. Each method
 * is static and independent: it computes coordinates from the rectangle's X, Y, Right, Bottom,
 * width and height, using fixed fractions (halves, thirds, quarters, fifths) or a caller-supplied
 * inset, and no state is shared between calls. Most polygon arrays end with a repeat of their
 * first vertex so that drawing them as connected lines closes the outline. The "open" variants
 * leave that vertex out and form a chevron instead. The sun path gets its centre and ray points
 * from DrawingUtils helpers, then applies a matrix to squeeze a width-based square layout to the
 * real height.
 */
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Collections.Generic;

namespace GarreTix.Common.Drawing
{
    public static partial class ShapeLibrary
    {
        #region Common shapes and shape modifiers
        /// <summary>
        /// Puts one vertex at the midpoint of each edge, going clockwise from the top, and repeats
        /// the top vertex last; for bounds (0,0,10,20) this gives
        /// (5,0),(10,10),(5,20),(0,10),(5,0).
        /// </summary>
        public static PointF[] GetDiamondShapePoints(RectangleF bounds)
        {
            // Five slots rather than four, so the fifth can repeat the top vertex and close the
            // outline.
            var points = new PointF[5];
            var x = (bounds.X + bounds.Width / 2f);
            var y = (bounds.Y + bounds.Height / 2f);

            points[0] = new PointF(x, bounds.Y);
            points[1] = new PointF(bounds.Right, y);
            points[2] = new PointF(x, bounds.Bottom);
            points[3] = new PointF(bounds.X, y);
            points[4] = new PointF(x, bounds.Y);
            return points;
        }

        /// <summary>
        /// #»
        /// Returns a polygon coordinates for a left triangle
        /// </summary>
        public static PointF[] GetLeftTrianglePoints(RectangleF bounds)
        {
            // The apex sits at the middle of the left edge and the base is the whole right edge;
            // for bounds (0,0,8,6) this gives (0,3),(8,0),(8,6),(0,3), with the apex repeated to
            // close the shape.
            return [
                new PointF(bounds.X, bounds.Y + bounds.Height / 2f),
                new PointF(bounds.Right, bounds.Y),
                new PointF(bounds.Right, bounds.Bottom),
                new PointF(bounds.X, bounds.Y + bounds.Height / 2f)
            ];
        }

        /// <summary>
        /// «#
        /// Returns a polygon coordinates for a right triangle
        /// </summary>
        public static PointF[] GetRightTrianglePoints(RectangleF bounds)
        {
            // Mirror of GetLeftTrianglePoints: the apex is at the middle of the right edge and the
            // base runs along the left edge, and the apex is repeated last.
            return [
                new PointF(bounds.Right, bounds.Y + bounds.Height / 2f),
                new PointF(bounds.X, bounds.Y),
                new PointF(bounds.X, bounds.Bottom),
                new PointF(bounds.Right, bounds.Y + bounds.Height / 2f)
            ];
        }

        /// <summary>
        /// Only three points and no closing vertex, so drawing them as connected lines gives a
        /// "&gt;" chevron rather than a closed triangle; the coordinates are identical to those of
        /// GetRightOpenTrianglePoints.
        /// </summary>
        public static PointF[] GetOpenRightTrianglePoints(RectangleF bounds)
        {
            return [
                new PointF(bounds.X, bounds.Y),
                new PointF(bounds.Right, bounds.Y + bounds.Height / 2f),
                new PointF(bounds.X, bounds.Bottom)
            ];
        }

        /// <summary>
        /// Returns a pointf array for filling a down pointing triangle
        /// </summary>
        public static PointF[] GetDownTrianglePoints(RectangleF bounds)
        {
            // The base runs along the top edge and the apex is at the bottom centre, with the
            // first corner repeated; the coordinates are identical to those of
            // GetDownTriangleShapePoints.
            return [
                new PointF(bounds.X, bounds.Y),
                new PointF(bounds.Right, bounds.Y),
                new PointF(bounds.X + bounds.Width / 2f, bounds.Bottom),
                new PointF(bounds.X, bounds.Y)
            ];
        }

        /// <summary>
        /// Same three points as GetOpenRightTrianglePoints: top-left corner, middle of the right
        /// edge, bottom-left corner, with no closing vertex.
        /// </summary>
        public static PointF[] GetRightOpenTrianglePoints(RectangleF bounds)
        {
            return [
                new PointF(bounds.X, bounds.Y),
                new PointF(bounds.Right, bounds.Y + bounds.Height / 2f),
                new PointF(bounds.X, bounds.Bottom)
            ];
        }

        /// <summary>
        /// Open "v" chevron from the top-left corner down to the bottom centre and back up to the
        /// top-right corner; no closing vertex is added.
        /// </summary>
        public static PointF[] GetDownOpenTrianglePoints(RectangleF bounds)
        {
            return [
                new PointF(bounds.X, bounds.Y),
                new PointF(bounds.X + bounds.Width / 2f, bounds.Bottom),
                new PointF(bounds.Right, bounds.Y)
            ];
        }

        /// <summary>
        /// Returns graphicspath for double right pointing arrow
        /// </summary>
        public static GraphicsPath GetRightDoubleArrow(RectangleF bounds)
        {
            // Two open ">" chevrons, one behind the other; both figures stay unclosed, so stroking
            // them draws lines only.
            var path = new GraphicsPath();
            // A fifth of the height sets both the vertical inset of the chevron ends and, doubled,
            // the horizontal shift between the two chevrons. For bounds (0,0,20,10), o=2, so the
            // first chevron is (4,2)->(20,5)->(4,8) and the second is (0,2)->(16,5)->(0,8).
            var o = bounds.Height / 5;
            // Starting a new figure before each AddLines keeps the two polylines apart. Without
            // it, GDI+ would add a connecting segment from the end of the first chevron to the
            // start of the second.
            path.StartFigure();
            path.AddLines([
                new PointF(bounds.X + o * 2, bounds.Y + o),
                new PointF(bounds.Right, bounds.Y + bounds.Height / 2f),
                new PointF(bounds.X + o * 2, bounds.Bottom - o)
            ]);
            path.StartFigure();
            path.AddLines([
                new PointF(bounds.X, bounds.Y + o),
                new PointF(bounds.Right - o * 2, bounds.Y + bounds.Height / 2f),
                new PointF(bounds.X, bounds.Bottom - o)
            ]);
            return path;
        }

        /// <summary>
        /// Returns graphicspath for double left pointing arrow
        /// </summary>
        public static GraphicsPath GetLeftDoubleArrow(RectangleF bounds)
        {
            // Mirror of GetRightDoubleArrow. The first chevron has its tip on the left edge and
            // its ends at Right-2o, and the second has its tip at X+2o and its ends on the right
            // edge. The spacing again comes from the height.
            var path = new GraphicsPath();
            var o = bounds.Height / 5;
            path.StartFigure();
            path.AddLines([
                new PointF(bounds.Right - o * 2, bounds.Y + o),
                new PointF(bounds.X, bounds.Y + bounds.Height / 2f),
                new PointF(bounds.Right - o * 2, bounds.Bottom - o)
            ]);
            // A separate figure, so the second chevron is not joined to the first.
            path.StartFigure();
            path.AddLines([
                new PointF(bounds.Right, bounds.Y + o),
                new PointF(bounds.X + o * 2, bounds.Y + bounds.Height / 2f),
                new PointF(bounds.Right, bounds.Bottom - o)
            ]);
            return path;
        }

        /// <summary>
        /// Returns graphicspath for double bottom pointing arrow
        /// </summary>
        public static GraphicsPath GetDownDoubleArrow(RectangleF bounds)
        {
            // Vertical version of the double arrow. Both "v" chevrons point down, and the second
            // sits 2o above the first.
            var path = new GraphicsPath();
            // The inset is based on the width here because the chevrons stack vertically. For
            // bounds (0,0,10,20), o=2: the first chevron is (2,4)->(5,20)->(8,4) and the second is
            // (2,0)->(5,16)->(8,0).
            var o = bounds.Width / 5;
            path.StartFigure();
            path.AddLines([
                new PointF(bounds.X + o, bounds.Y + o * 2),
                new PointF(bounds.X + bounds.Width / 2f, bounds.Bottom),
                new PointF(bounds.Right - o, bounds.Y + o * 2)
            ]);
            path.StartFigure();
            path.AddLines([
                new PointF(bounds.X + o, bounds.Y),
                new PointF(bounds.X + bounds.Width / 2f, bounds.Bottom - o * 2),
                new PointF(bounds.Right - o, bounds.Y)
            ]);
            return path;
        }

        /// <summary>
        /// Returns graphicspath for double upper pointing arrow
        /// </summary>
        public static GraphicsPath GetUpDoubleArrow(RectangleF bounds)
        {
            // Mirror of GetDownDoubleArrow. The first chevron has its tip on the top edge, the
            // second has its tip 2o lower, and both end 2o above the bottom or on it.
            var path = new GraphicsPath();
            var o = bounds.Width / 5;
            path.StartFigure();
            path.AddLines([
                new PointF(bounds.X + o, bounds.Bottom - o * 2),
                new PointF(bounds.X + bounds.Width / 2f, bounds.Y),
                new PointF(bounds.Right - o, bounds.Bottom - o * 2)
            ]);
            path.StartFigure();
            path.AddLines([
                new PointF(bounds.X + o, bounds.Bottom),
                new PointF(bounds.X + bounds.Width / 2f, bounds.Y + o * 2),
                new PointF(bounds.Right - o, bounds.Bottom)
            ]);
            return path;
        }

        /// <summary>
        /// Seven-vertex block arrow pointing right. The shaft fills the middle third of the height
        /// from the left edge to two thirds of the width, and the head spans the full height from
        /// there to the right edge. The first vertex is not repeated, so only a polygon fill or
        /// draw closes it. For bounds (0,0,30,30):
        /// (0,10),(0,20),(20,20),(20,30),(30,15),(20,0),(20,10).
        /// </summary>
        public static PointF[] GetArrowPoints(RectangleF bounds)
        {
            return [
                new PointF(bounds.X, bounds.Y + bounds.Height / 3f),
                new PointF(bounds.X, bounds.Y + bounds.Height / 3f * 2f),
                new PointF(bounds.X + bounds.Width / 3f * 2f, bounds.Y + bounds.Height / 3f * 2f),
                new PointF(bounds.X + bounds.Width / 3f * 2f, bounds.Bottom),
                new PointF(bounds.Right, bounds.Y + bounds.Height / 2f),
                new PointF(bounds.X + bounds.Width / 3f * 2f, bounds.Y),
                new PointF(bounds.X + bounds.Width / 3f * 2f, bounds.Y + bounds.Height / 3f)
            ];
        }

        /// <summary>
        /// Plus sign built from thirds: 12 corners plus a repeat of the first, traced clockwise
        /// from the left end of the upper arm edge.
        /// </summary>
        public static PointF[] GetPlusPoints(RectangleF bounds)
        {
            // The two-thirds positions are truncated to whole units while the one-third positions
            // stay fractional. For a width of 10, offset2 is (int)6.667 = 6, so the vertical bar
            // runs from x 3.333 to 6.
            var offset2 = (int)((float)bounds.Width / 3f * 2f);
            var offset3 = (int)((float)bounds.Height / 3f * 2f);
            return [
                new PointF(bounds.X, bounds.Y + bounds.Height / 3f),
                new PointF(bounds.X + bounds.Width / 3f, bounds.Y + bounds.Height / 3f),
                new PointF(bounds.X + bounds.Width / 3f, bounds.Y),
                new PointF(bounds.X + offset2, bounds.Y),
                new PointF(bounds.X + offset2, bounds.Y + bounds.Height / 3f),
                new PointF(bounds.X + bounds.Width, bounds.Y + bounds.Height / 3f),
                new PointF(bounds.X + bounds.Width, bounds.Y + offset3),
                new PointF(bounds.X + offset2, bounds.Y + offset3),
                new PointF(bounds.X + offset2, bounds.Y + bounds.Height),
                new PointF(bounds.X + bounds.Width / 3f, bounds.Y + bounds.Height),
                new PointF(bounds.X + bounds.Width / 3f, bounds.Y + offset3),
                new PointF(bounds.X, bounds.Y + offset3),
                new PointF(bounds.X, bounds.Y + bounds.Height / 3f)
            ];
        }

        /// <summary>
        /// Returns graphics poition of a round pin
        /// </summary>
        public static GraphicsPath GetPinIcon(RectangleF bounds)
        {
            // Upright pin made of three figures. The body is a rectangle in the middle third of
            // the width and the top two thirds of the height. A crossbar runs the full width at
            // the body's bottom edge, and a needle runs down the centre line from there to the
            // bottom. For bounds (0,0,9,9): body (3,0,3,6), crossbar (0,6)-(9,6), needle
            // (4.5,6)-(4.5,9).
            var path = new GraphicsPath();
            var centerX = bounds.X + bounds.Width / 2f;
            var pinBottom = bounds.Y + bounds.Height / 3f * 2f;
            var pinWidth = bounds.Width / 3f;

            path.AddRectangle(new RectangleF(bounds.X + pinWidth, bounds.Y, pinWidth, bounds.Height / 3f * 2f));
            // Each line gets its own figure so it is not joined to the rectangle or to the other
            // line.
            path.StartFigure();
            path.AddLine(bounds.X, pinBottom, bounds.Right, pinBottom);
            path.CloseFigure();
            path.StartFigure();
            path.AddLine(centerX, pinBottom, centerX, bounds.Bottom);
            path.CloseFigure();

            return path;
        }

        /// <summary>
        /// Same pin turned to point right. The body fills the left two thirds of the width and the
        /// middle third of the height, and the crossbar is vertical at pinRight. The needle runs
        /// along the centre line from pinRight to the right edge.
        /// </summary>
        public static GraphicsPath GetPinnedPinIcon(RectangleF bounds)
        {
            var path = new GraphicsPath();
            var centerY = bounds.Y + bounds.Height / 2f;
            var pinRight = bounds.X + bounds.Width / 3f * 2f;
            // Despite the name, this is the body's thickness, taken from the height because the
            // pin lies horizontally.
            var pinWidth = bounds.Height / 3f;

            path.AddRectangle(new RectangleF(bounds.X, bounds.Y + pinWidth, bounds.Width / 3f * 2f, pinWidth));
            path.StartFigure();
            path.AddLine(pinRight, bounds.Y, pinRight, bounds.Bottom);
            path.CloseFigure();
            path.StartFigure();
            path.AddLine(pinRight, centerY, bounds.Right, centerY);
            path.CloseFigure();

            return path;
        }

        /// <summary>
        /// Down-pointing triangle with the base on the top edge and the apex at the bottom centre,
        /// closed by repeating the first corner.
        /// </summary>
        public static PointF[] GetDownTriangleShapePoints(RectangleF bounds)
        {
            return [
                new PointF(bounds.X, bounds.Y),
                new PointF(bounds.Right, bounds.Y),
                new PointF(bounds.X + bounds.Width / 2f, bounds.Bottom),
                new PointF(bounds.X, bounds.Y)
            ];
        }

        /// <summary>
        /// Up-pointing triangle with the base on the bottom edge and the apex at the top centre,
        /// closed by repeating the bottom-left corner.
        /// </summary>
        public static PointF[] GetUpTriangleShapePoints(RectangleF bounds)
        {
            return [
                new PointF(bounds.X, bounds.Bottom),
                new PointF(bounds.Right, bounds.Bottom),
                new PointF(bounds.X + bounds.Width / 2f, bounds.Y),
                new PointF(bounds.X, bounds.Bottom)
            ];
        }

        /// <summary>
        /// Right-angled triangle with the right angle at the bottom-left corner; the hypotenuse
        /// runs from the bottom-right corner to the top-left corner.
        /// </summary>
        public static PointF[] GetRightAngleTriangleShapePoints(RectangleF bounds)
        {
            return [
                new PointF(bounds.X, bounds.Bottom),
                new PointF(bounds.Right, bounds.Bottom),
                new PointF(bounds.X, bounds.Y),
                new PointF(bounds.X, bounds.Bottom)
            ];
        }

        /// <summary>
        /// Right-angled triangle with the right angle at the bottom-right corner; the hypotenuse
        /// runs from the bottom-left corner to the top-right corner.
        /// </summary>
        public static PointF[] GetRightAngleTriangleShapePointsRight(RectangleF bounds)
        {
            return [
                new PointF(bounds.X, bounds.Bottom),
                new PointF(bounds.Right, bounds.Bottom),
                new PointF(bounds.Right, bounds.Y),
                new PointF(bounds.X, bounds.Bottom)
            ];
        }

        /// <summary>
        /// Picks the orientation from the aspect ratio. Wider than tall gives points on the left
        /// and right; square or taller gives points on the top and bottom. Only null falls back to
        /// a quarter of the shorter side, so an explicit size of 0 gives a zero inset. For bounds
        /// (0,0,40,20): inset 5, points (0,10),(5,0),(35,0),(40,10),(35,20),(5,20),(0,10).
        /// </summary>
        public static PointF[] GetHexagonShapePoints(RectangleF bounds, float? size = null)
        {
            float shapeSizeX;
            float y;

            if (bounds.Width > bounds.Height)
            {
                shapeSizeX = size ?? bounds.Height / 4;
                y = (bounds.Y + bounds.Height / 2);
                return [
                    new PointF(bounds.X, y),
                    new PointF(bounds.X + shapeSizeX, bounds.Y),
                    new PointF(bounds.Right - shapeSizeX, bounds.Y),
                    new PointF(bounds.Right, y),
                    new PointF(bounds.Right - shapeSizeX, bounds.Bottom),
                    new PointF(bounds.X + shapeSizeX, bounds.Bottom),
                    new PointF(bounds.X, y)
                ];
            }
            else
            {
                shapeSizeX = size ?? bounds.Width / 4;
                // In this branch y holds the horizontal centre and is used as the X of the top and
                // bottom points.
                y = bounds.X + bounds.Width / 2;
                return [
                    new PointF(y, bounds.Y),
                    new PointF(bounds.X, bounds.Y + shapeSizeX),
                    new PointF(bounds.X, bounds.Bottom - shapeSizeX),
                    new PointF(y, bounds.Bottom),
                    new PointF(bounds.Right, bounds.Bottom - shapeSizeX),
                    new PointF(bounds.Right, bounds.Y + shapeSizeX),
                    new PointF(y, bounds.Y)
                ];
            }
        }

        /// <summary>
        /// Always has points on the left and right. An offset of 0 (the default) means a quarter of
        /// the height; any other value, including a negative one, is used unchanged as the
        /// horizontal inset of the slanted edges.
        /// </summary>
        public static PointF[] GetHorizontalHexagonShapePoints(RectangleF bounds, int offset = 0)
        {
            float size = offset;
            if (size == 0)
            {
                size = bounds.Height / 4f;
            }
            var y = bounds.Y + bounds.Height / 2f;
            return [
                new PointF(bounds.X, y),
                new PointF(bounds.X + size, bounds.Y),
                new PointF(bounds.Right - size, bounds.Y),
                new PointF(bounds.Right, y),
                new PointF(bounds.Right - size, bounds.Bottom),
                new PointF(bounds.X + size, bounds.Bottom),
                new PointF(bounds.X, y)
            ];
        }

        /// <summary>
        /// Always has points on the top and bottom. An offset of 0 means a quarter of the width;
        /// any other value is used unchanged as the vertical inset of the slanted edges.
        /// </summary>
        public static PointF[] GetVerticalHexagonShapePoints(RectangleF bounds, int offset = 0)
        {
            float size = offset;
            if (size == 0)
            {
                size = bounds.Width / 4f;
            }
            var x = bounds.X + bounds.Width / 2f;
            return [
                new PointF(x, bounds.Y),
                new PointF(bounds.X, bounds.Y + size),
                new PointF(bounds.X, bounds.Bottom - size),
                new PointF(x, bounds.Bottom),
                new PointF(bounds.Right, bounds.Bottom - size),
                new PointF(bounds.Right, bounds.Y + size),
                new PointF(x, bounds.Y)
            ];
        }

        /// <summary>
        /// The inset is a fraction of the width when relativeOffset is true, otherwise an absolute
        /// distance. By default the bottom edge is the narrower one; widerBottom narrows the top
        /// edge instead. For width 100 and offset 0.25 the inset is 25, so one edge spans 0..100
        /// and the other 25..75. An inset above half the width makes the slanted sides cross.
        /// </summary>
        public static PointF[] GetTrapeziumShapePoints(RectangleF bounds, float offset = 0.25f, bool relativeOffset = true, bool widerBottom = false)
        {
            float modifyValue;
            if (relativeOffset)
            {
                modifyValue = bounds.Width * offset;
            }
            else
            {
                modifyValue = offset;
            }
            if (widerBottom)
            {
                return [
                    new PointF(bounds.X + modifyValue, bounds.Y),
                    new PointF(bounds.Right - modifyValue, bounds.Y),
                    new PointF(bounds.Right, bounds.Bottom),
                    new PointF(bounds.X, bounds.Bottom),
                    new PointF(bounds.X + modifyValue, bounds.Y)
                ];
            }
            else
            {
                return [
                    new PointF(bounds.X, bounds.Y),
                    new PointF(bounds.Right, bounds.Y),
                    new PointF(bounds.Right - modifyValue, bounds.Bottom),
                    new PointF(bounds.X + modifyValue, bounds.Bottom),
                    new PointF(bounds.X, bounds.Y)
                ];
            }
        }
        /// <summary>
        /// Rectangle whose bottom edge becomes a point at the bottom centre. The sides stop d short
        /// of the bottom. For bounds (0,0,20,40), d is 4, so the sides end at y=36 and the tip is
        /// at (10,40).
        /// </summary>
        public static PointF[] GetArrowHeadRectangleDown(RectangleF bounds, bool scaleByHeight = false)
        {
            // The tip depth is a fifth of the width by default, or half the height when
            // scaleByHeight is set. The same rule is used by each scaleByHeight method below.
            var d = scaleByHeight ? bounds.Height / 2f : bounds.Width / 5f;
            return [
                new PointF(bounds.X, bounds.Y),
                new PointF(bounds.Right, bounds.Y),
                new PointF(bounds.Right, bounds.Bottom - d),
                new PointF(bounds.X + bounds.Width / 2f, bounds.Bottom),
                new PointF(bounds.X, bounds.Bottom - d),
                new PointF(bounds.X, bounds.Y)
            ];
        }

        /// <summary>
        /// Mirror of GetArrowHeadRectangleDown: the point is at the top centre, and the sides start
        /// d below the top edge.
        /// </summary>
        public static PointF[] GetArrowHeadRectangleUp(RectangleF bounds, bool scaleByHeight = false)
        {
            var d = scaleByHeight ? bounds.Height / 2f : bounds.Width / 5f;
            return [
                new PointF(bounds.X, bounds.Y + d),
                new PointF(bounds.X + bounds.Width / 2f, bounds.Y),
                new PointF(bounds.Right, bounds.Y + d),
                new PointF(bounds.Right, bounds.Bottom),
                new PointF(bounds.X, bounds.Bottom),
                new PointF(bounds.X, bounds.Y + d)
            ];
        }

        /// <summary>
        /// The point is at the middle of the left edge and d is measured along X, even when it
        /// comes from the height. For bounds (0,0,50,10) with scaleByHeight, d=5:
        /// (50,0),(50,10),(5,10),(0,5),(5,0),(50,0).
        /// </summary>
        public static PointF[] GetArrowHeadRectangleLeft(RectangleF bounds, bool scaleByHeight = false)
        {
            var d = scaleByHeight ? bounds.Height / 2f : bounds.Width / 5f;
            return [
                new PointF(bounds.Right, bounds.Y),
                new PointF(bounds.Right, bounds.Bottom),
                new PointF(bounds.X + d, bounds.Bottom),
                new PointF(bounds.X, bounds.Y + bounds.Height / 2f),
                new PointF(bounds.X + d, bounds.Y),
                new PointF(bounds.Right, bounds.Y)
            ];
        }

        /// <summary>
        /// «
        /// </summary>
        public static PointF[] GetArrowHeadRectangleRight(RectangleF bounds, bool scaleByHeight = false)
        {
            // The point is at the middle of the right edge, and the top and bottom edges stop d
            // short of Right. A call with bounds alone matches this overload and the int overload
            // equally, so the second argument has to be given to choose one.
            var d = scaleByHeight ? bounds.Height / 2f : bounds.Width / 5f;
            return [
                new PointF(bounds.X, bounds.Y),
                new PointF(bounds.Right - d, bounds.Y),
                new PointF(bounds.Right, bounds.Y + bounds.Height / 2f),
                new PointF(bounds.Right - d, bounds.Bottom),
                new PointF(bounds.X, bounds.Bottom),
                new PointF(bounds.X, bounds.Y)
            ];
        }

        /// <summary>
        /// Same outline as the bool overload, but the tip depth is an absolute size (20 by default)
        /// instead of a fraction of the bounds.
        /// </summary>
        public static PointF[] GetArrowHeadRectangleRight(RectangleF bounds, int size = 20)
        {
            return [
                new PointF(bounds.X, bounds.Y),
                new PointF(bounds.Right - size, bounds.Y),
                new PointF(bounds.Right, bounds.Y + bounds.Height / 2f),
                new PointF(bounds.Right - size, bounds.Bottom),
                new PointF(bounds.X, bounds.Bottom),
                new PointF(bounds.X, bounds.Y)
            ];
        }

        /// <summary>
        /// The right side slants from (Right-d, Y) down to the bottom-right corner, so the top edge
        /// is d shorter than the bottom edge. The left side stays vertical.
        /// </summary>
        public static PointF[] GetRightTrapezoid1(RectangleF bounds, bool scaleByHeight = false)
        {
            var d = scaleByHeight ? bounds.Height / 2f : bounds.Width / 5f;
            return [
                new PointF(bounds.X, bounds.Y),
                new PointF(bounds.Right - d, bounds.Y),
                new PointF(bounds.Right, bounds.Bottom),
                new PointF(bounds.X, bounds.Bottom),
                new PointF(bounds.X, bounds.Y)
            ];
        }

        /// <summary>
        /// Absolute-size variant of GetRightTrapezoid1: the top edge stops size units short of
        /// Right.
        /// </summary>
        public static PointF[] GetRightTrapezoid1(RectangleF bounds, int size = 20)
        {
            return [
                new PointF(bounds.X, bounds.Y),
                new PointF(bounds.Right - size, bounds.Y),
                new PointF(bounds.Right, bounds.Bottom),
                new PointF(bounds.X, bounds.Bottom),
                new PointF(bounds.X, bounds.Y)
            ];
        }

        /// <summary>
        /// The right side slants the other way: the top edge spans the full width and the bottom
        /// edge stops d short of Right.
        /// </summary>
        public static PointF[] GetRightTrapezoid2(RectangleF bounds, bool scaleByHeight = false)
        {
            var d = scaleByHeight ? bounds.Height / 2f : bounds.Width / 5f;
            return [
                new PointF(bounds.X, bounds.Y),
                new PointF(bounds.Right, bounds.Y),
                new PointF(bounds.Right - d, bounds.Bottom),
                new PointF(bounds.X, bounds.Bottom),
                new PointF(bounds.X, bounds.Y)
            ];
        }

        /// <summary>
        /// Absolute-size variant of GetRightTrapezoid2: the bottom edge stops size units short of
        /// Right.
        /// </summary>
        public static PointF[] GetRightTrapezoid2(RectangleF bounds, int size = 20)
        {
            return [
                new PointF(bounds.X, bounds.Y),
                new PointF(bounds.Right, bounds.Y),
                new PointF(bounds.Right - size, bounds.Bottom),
                new PointF(bounds.X, bounds.Bottom),
                new PointF(bounds.X, bounds.Y)
            ];
        }

        /// <summary>
        /// The top edge spans X..Right-d and the bottom edge spans X+d..Right, so the sides lean
        /// from top-left to bottom-right. Both edges keep the same length, width minus d.
        /// </summary>
        public static PointF[] GetParallelogram1(RectangleF bounds, bool scaleByHeight = false)
        {
            var d = scaleByHeight ? bounds.Height / 2f : bounds.Width / 5f;
            return [
                new PointF(bounds.X, bounds.Y),
                new PointF(bounds.Right - d, bounds.Y),
                new PointF(bounds.Right, bounds.Bottom),
                new PointF(bounds.X + d, bounds.Bottom),
                new PointF(bounds.X, bounds.Y)
            ];
        }

        /// <summary>
        /// Absolute-size variant of GetParallelogram1: size replaces d on both edges.
        /// </summary>
        public static PointF[] GetParallelogram1(RectangleF bounds, int size = 20)
        {
            return [
                new PointF(bounds.X, bounds.Y),
                new PointF(bounds.Right - size, bounds.Y),
                new PointF(bounds.Right, bounds.Bottom),
                new PointF(bounds.X + size, bounds.Bottom),
                new PointF(bounds.X, bounds.Y)
            ];
        }

        /// <summary>
        /// The lean is reversed: the top edge spans X+d..Right and the bottom edge spans
        /// X..Right-d.
        /// </summary>
        public static PointF[] GetParallelogram2(RectangleF bounds, bool scaleByHeight = false)
        {
            var d = scaleByHeight ? bounds.Height / 2f : bounds.Width / 5f;
            return [
                new PointF(bounds.X + d, bounds.Y),
                new PointF(bounds.Right, bounds.Y),
                new PointF(bounds.Right - d, bounds.Bottom),
                new PointF(bounds.X, bounds.Bottom),
                new PointF(bounds.X + d, bounds.Y)
            ];
        }

        /// <summary>
        /// Absolute-size variant of GetParallelogram2: size replaces d on both edges.
        /// </summary>
        public static PointF[] GetParallelogram2(RectangleF bounds, int size = 20)
        {
            return [
                new PointF(bounds.X + size, bounds.Y),
                new PointF(bounds.Right, bounds.Y),
                new PointF(bounds.Right - size, bounds.Bottom),
                new PointF(bounds.X, bounds.Bottom),
                new PointF(bounds.X + size, bounds.Y)
            ];
        }

        /// <summary>
        /// Tab with a point on the left and a V notch cut into the right end, both d deep at the
        /// vertical middle. For bounds (0,0,50,10) with d=10:
        /// (50,0),(40,5),(50,10),(10,10),(0,5),(10,0),(50,0).
        /// </summary>
        public static PointF[] GetLeftTabPoints(RectangleF bounds, bool scaleByHeight = false)
        {
            var d = scaleByHeight ? bounds.Height / 2f : bounds.Width / 5f;
            var halfY = (bounds.Y + bounds.Height / 2f);
            return [
                new PointF(bounds.Right, bounds.Y),
                new PointF(bounds.Right - d, halfY),
                new PointF(bounds.Right, bounds.Bottom),
                new PointF(bounds.X + d, bounds.Bottom),
                new PointF(bounds.X, halfY),
                new PointF(bounds.X + d, bounds.Y),
                new PointF(bounds.Right, bounds.Y)
            ];
        }

        /// <summary>
        /// Mirror of GetLeftTabPoints: the point is on the right at Right, and the notch on the
        /// left reaches X+d at the vertical middle, so these shapes nest one after another in a
        /// row.
        /// </summary>
        public static PointF[] GetRightTabPoints(RectangleF bounds, bool scaleByHeight = false)
        {
            var d = scaleByHeight ? bounds.Height / 2f : bounds.Width / 5f;
            var halfY = (bounds.Y + bounds.Height / 2f);
            return [
                new PointF(bounds.X, bounds.Y),
                new PointF(bounds.Right - d, bounds.Y),
                new PointF(bounds.Right, halfY),
                new PointF(bounds.Right - d, bounds.Bottom),
                new PointF(bounds.X, bounds.Bottom),
                new PointF(bounds.X + d, halfY),
                new PointF(bounds.X, bounds.Y)
            ];
        }

        /// <summary>
        /// Absolute-size variant of GetRightTabPoints: size replaces d for both the point depth and
        /// the notch depth.
        /// </summary>
        public static PointF[] GetRightTabPoints(RectangleF bounds, int size = 20)
        {
            var halfY = (bounds.Y + bounds.Height / 2f);
            return [
                new PointF(bounds.X, bounds.Y),
                new PointF(bounds.Right - size, bounds.Y),
                new PointF(bounds.Right, halfY),
                new PointF(bounds.Right - size, bounds.Bottom),
                new PointF(bounds.X, bounds.Bottom),
                new PointF(bounds.X + size, halfY),
                new PointF(bounds.X, bounds.Y)
            ];
        }
        #endregion

        #region Advenced shapes
        /// <summary>
        /// X-shaped cross as one polygon. Each arm meets the top or bottom edge over a span of
        /// width units at a corner, and the arms pinch to four points o away from the centre. For
        /// bounds (0,0,10,10) and width 2 the outline is
        /// (0,0),(2,0),(5,4),(8,0),(10,0),(6,5),(10,10),(8,10),(5,6),(2,10),(0,10),(4,5), closed
        /// back at (0,0).
        /// </summary>
        public static PointF[] GetCloseCross(RectangleF bounds, int width = 2)
        {
            var x = bounds.X + bounds.Width / 2f;
            var y = bounds.Y + bounds.Height / 2f;
            // Integer division happens before the conversion to float, so a width of 3 gives o=1
            // and a width of 1 gives o=0, which makes the arms meet in a single centre point.
            float o = (width / 2);

            return [
                #region Upper points
                new PointF(bounds.X, bounds.Y),
                new PointF(bounds.X + width, bounds.Y),
                new PointF(x, y - o),
                new PointF(bounds.Right - width, bounds.Y),
                new PointF(bounds.Right, bounds.Y),
                new PointF(x + o, y),
                #endregion

                #region Lower points
                new PointF(bounds.Right, bounds.Bottom),
                new PointF(bounds.Right - width, bounds.Bottom),
                new PointF(x, y + o),
                new PointF(bounds.X + width, bounds.Bottom),
                new PointF(bounds.X, bounds.Bottom),
                new PointF(x - o, y),
                #endregion

                new PointF(bounds.X, bounds.Y),      // Замыкающая точка
            ];
        }
        #endregion

        #region Common shapes and shape modifiers
        /// <summary>
        /// Creates an elliptical path
        /// </summary>
        public static GraphicsPath GetEllipsePath(RectangleF bounds)
        {
            // New path holding one ellipse inscribed in bounds.
            var path = new GraphicsPath();
            path.AddEllipse(bounds);
            return path;
        }

        /// <summary>
        /// Creates a 'Moon' path out of bounds, where factor determines a visible part of the 'Moon'
        /// </summary>
        public static GraphicsPath GetMoonPath(RectangleF bounds, float factor)
        {
            // A zero width or height returns an empty path and skips the arcs.
            var path = new GraphicsPath();
            if (bounds.Width == 0 || bounds.Height == 0)
            {
                return path;
            }
            // Ellipse twice as wide as bounds, so its left half exactly fills bounds and its
            // centre lies on bounds.Right.
            var rect1 = new RectangleF(bounds.X, bounds.Y, bounds.Width * 2, bounds.Height);
            // Inner ellipse with the same centre line at X+W and a half-width of W*(1-factor), so
            // its leftmost point is at X+W*factor. For W=10 and factor 0.4 it is (X+4, Y, 12, H),
            // which makes the crescent 4 thick at the middle, tapering to points at the top and
            // bottom.
            var rect2 = new RectangleF(bounds.X + bounds.Width * factor, bounds.Y, bounds.Width * 2 * (1 - factor),
                                       bounds.Height);
            // Draws the left half of the outer ellipse clockwise from the bottom (90°) through the
            // left (180°) to the top (270°).
            path.AddArc(rect1, 90, 180);
            // When factor is close to 1 the inner ellipse becomes one unit wide or less. In that
            // case a straight edge at bounds.Right closes the shape as a half disc instead of a
            // degenerate arc.
            if (rect2.Width > 1)
            {
                // A negative sweep traces the inner left half from the top back down to the
                // bottom, so it joins the outer arc's end point and the fill is the crescent
                // between them.
                path.AddArc(rect2, 270, -180);
            }
            else
            {
                path.AddLine(bounds.Right, bounds.Y, bounds.Right, bounds.Bottom);
            }
            return path;
        }

        public static GraphicsPath GetSunPath(RectangleF bounds, int tips, float sunSize, float rayOffset)
        {
            // Winding fill makes the overlapping disc and ray triangles fill as one union instead
            // of cancelling where they overlap.
            var path = new GraphicsPath(FillMode.Winding);
            if (bounds.Width == 0 || bounds.Height == 0)
            {
                return path;
            }
            // The layout is first built in a square whose side is the width. W2 is half that side,
            // S is the disc radius as a fraction sunSize of W2, and E is the margin that centres
            // the disc in the square.
            float W2 = bounds.Width / 2;
            float S = W2 * sunSize;
            float E = (bounds.Width - S * 2) / 2;
            // E is used for the vertical position as well, because the later matrix maps the
            // square onto the real height.
            var circleRect = new RectangleF(bounds.X + E, bounds.Y + E, S * 2, S * 2);
            path.AddEllipse(circleRect);
            var rayCenter = DrawingUtils.GetCenterOfRectangle(circleRect);
            // Distance from the centre to the base of each ray. rayOffset is added to sunSize, so
            // the bases lie outside the disc when rayOffset is positive.
            var rayOffsetR = W2 * (sunSize + rayOffset);
            // A tips value of zero or less skips the loop and leaves only the disc.
            for (var i = 0; i < tips; i++)
            {
                // Rays are spaced evenly around the disc; each is a triangle whose tip is taken at
                // distance W2 and whose two base corners are taken at rayOffsetR.
                var rayAngle = i * (360f / tips);
                var points = new List<PointF>();
                var pt = DrawingUtils.RotatePoint(rayCenter, rayAngle, W2);
                points.Add(pt);
                // Each base corner is a third of the spacing away from the ray's angle. With 8
                // tips the spacing is 45°, so the base spans 30° and leaves a 15° gap to the next
                // ray.
                var rayHalfAngle = 360f / tips / 3f;
                var pt1 = DrawingUtils.RotatePoint(rayCenter, rayAngle + rayHalfAngle, rayOffsetR);
                var pt2 = DrawingUtils.RotatePoint(rayCenter, rayAngle - rayHalfAngle, rayOffsetR);
                points.Add(pt1);
                points.Add(pt2);
                path.StartFigure();
                path.AddPolygon(points.ToArray());
                path.CloseFigure();
            }

            // Moves the origin to the bounds corner, scales Y by height/width, then moves back,
            // applied in that order through MatrixOrder.Append. For bounds (10,10,100,50) the
            // scale is 0.5, so a layout point at y=110 maps to 60, the bottom edge.
            var lgp = new Matrix();
            lgp.Translate(-bounds.X, -bounds.Y);
            lgp.Scale(1, ((float)bounds.Height / (float)bounds.Width), MatrixOrder.Append);
            lgp.Translate(bounds.X, (bounds.Y), MatrixOrder.Append);
            path.Transform(lgp);
            return path;
        }

        public static GraphicsPath GetRectanglePath(RectangleF bounds)
        {
            var path = new GraphicsPath();
            // RectangleF.IsEmpty is true for a zero or negative width or height, and then an empty
            // path is returned.
            if (!bounds.IsEmpty)
            {
                path.AddRectangle(bounds);
            }
            return path;
        }
        #endregion



    }
}
