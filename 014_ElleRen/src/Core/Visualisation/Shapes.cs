/*
 * Builds diagram shapes from a bounding rectangle. Each shape is made either as a point array or
 * as a GraphicsPath, with coordinates taken as fractions of the bounds. The Draw methods pass that
 * geometry to a DiagramDrawer for shadow, background and border passes; those with an onlyBorders
 * flag skip the shadow and background passes when it is set. Both cylinder point builders fill the
 * same 28-point layout, which one private GetCylinderPaths turns into three paths and an axis
 * line. The only shared data are the two static cloud arrays read by GetCloudPath, so the methods
 * need no particular call order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;

namespace ElleRen.Core.DiagramRendering
{
    /// <summary>
    /// All members are static. The class keeps no per-call state, and every geometry method builds
    /// and returns new arrays or paths, so results can be kept or changed by the caller without
    /// affecting later calls.
    /// </summary>
    public class Shapes
    {
        #region Diagram

        /// <summary>
        /// The first figure is the page outline with its top-right corner cut off at
        /// foldedCornerSize; the second figure is the folded-over triangle. Example: bounds
        /// (0,0,40,50) with size 10 give the outline (0,0)-(30,0)-(40,10)-(40,50)-(0,50) and the
        /// triangle (30,10)-(30,0)-(40,10).
        /// </summary>
        public static GraphicsPath GetDocumentShape(RectangleF bounds, int foldedCornerSize)
        {
            GraphicsPath path = new GraphicsPath();
            // Both figures run in the same direction, and the triangle lies inside the outline.
            // Under Winding their overlap has winding number 2 and stays filled; under Alternate
            // that overlap would count as an even crossing and be left hollow.
            path.FillMode = FillMode.Winding;

            path.StartFigure();
            path.AddLine(bounds.X, bounds.Y, bounds.Right - foldedCornerSize, bounds.Y);
            path.AddLine(bounds.Right - foldedCornerSize, bounds.Y, bounds.Right, bounds.Y + foldedCornerSize);
            path.AddLine(bounds.Right, bounds.Y + foldedCornerSize, bounds.Right, bounds.Bottom);
            path.AddLine(bounds.Right, bounds.Bottom, bounds.Left, bounds.Bottom);
            path.AddLine(bounds.Left, bounds.Bottom, bounds.Left, bounds.Top);
            path.CloseFigure();

            path.StartFigure();
            // The triangle's long edge retraces the outline's cut edge, from (Right - size, Y) to
            // (Right, Y + size), so the two borders coincide there.
            path.AddLine(bounds.Right - foldedCornerSize, bounds.Y + foldedCornerSize, bounds.Right - foldedCornerSize, bounds.Y);
            path.AddLine(bounds.Right - foldedCornerSize, bounds.Y, bounds.Right, bounds.Y + foldedCornerSize);
            path.AddLine(bounds.Right, bounds.Y + foldedCornerSize, bounds.Right - foldedCornerSize, bounds.Y + foldedCornerSize);
            path.CloseFigure();

            return path;
        }

        /// <summary>
        /// A single figure: the rectangle, then a V from the top-left corner down to the centre and
        /// up to the top-right corner. CloseFigure then returns along the top edge to the start.
        /// </summary>
        public static GraphicsPath GetEnvelopeShape(RectangleF bounds)
        {
            GraphicsPath path = new GraphicsPath();
            path.FillMode = FillMode.Winding;

            path.StartFigure();
            path.AddLine(bounds.X, bounds.Y, bounds.Right, bounds.Y);
            path.AddLine(bounds.Right, bounds.Y, bounds.Right, bounds.Bottom);
            path.AddLine(bounds.Right, bounds.Bottom, bounds.Left, bounds.Bottom);
            path.AddLine(bounds.Left, bounds.Bottom, bounds.Left, bounds.Top);
            path.AddLine(bounds.Left, bounds.Top, bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
            path.AddLine(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2, bounds.Right, bounds.Top);
            path.CloseFigure();

            return path;
        }


        /// <summary>
        /// The vertices run clockwise on screen: top middle, right middle, bottom middle, left
        /// middle. No FillMode is set, so the GraphicsPath default applies.
        /// </summary>
        public static GraphicsPath GetDiamondShape(RectangleF bounds)
        {
            GraphicsPath path = new GraphicsPath();

            path.StartFigure();
            path.AddLine(bounds.X + bounds.Width / 2, bounds.Y, bounds.Right, bounds.Y + bounds.Height / 2);
            path.AddLine(bounds.Right, bounds.Y + bounds.Height / 2, bounds.X + bounds.Width / 2, bounds.Bottom);
            path.AddLine(bounds.X + bounds.Width / 2, bounds.Bottom, bounds.X, bounds.Y + bounds.Height / 2);
            path.AddLine(bounds.X, bounds.Y + bounds.Height / 2, bounds.X + bounds.Width / 2, bounds.Y);
            path.CloseFigure();

            return path;
        }


        /// <summary>
        /// Left-pointing triangle with its tip at the middle of the left edge and its base along
        /// the full right edge. The fourth point repeats the first, so the outline also closes when
        /// the array is drawn as an open polyline.
        /// </summary>
        public static PointF[] GetLeftTrianglePoints(RectangleF bounds)
        {
            return new PointF[4] { new PointF(bounds.X, bounds.Y + bounds.Height / 2), new PointF(bounds.Right, bounds.Y), new PointF(bounds.Right, bounds.Bottom), new PointF(bounds.X, bounds.Y + bounds.Height / 2) };
        }


        /// <summary>
        /// Mirror of GetLeftTrianglePoints: the tip is at the middle of the right edge and the base
        /// lies on the left edge. The first point is again repeated at the end.
        /// </summary>
        public static PointF[] GetRightTrianglePoints(RectangleF bounds)
        {
            return new PointF[4] { new PointF(bounds.Right, bounds.Y + bounds.Height / 2), new PointF(bounds.X, bounds.Y), new PointF(bounds.X, bounds.Bottom), new PointF(bounds.Right, bounds.Y + bounds.Height / 2) };
        }

        /// <summary>
        /// Right arrow with seven points. The shaft spans the middle third of the height and ends
        /// at two thirds of the width, where the head widens to the full height. Example for
        /// (0,0,30,30): (0,10),(0,20),(20,20),(20,30),(30,15),(20,0),(20,10). The first point is
        /// not repeated, so the outline is closed only when the array is drawn as a polygon.
        /// </summary>
        public static PointF[] GetArrowPoints(RectangleF bounds)
        {
            return new PointF[7]{
            new PointF(bounds.X, bounds.Y + bounds.Height / 3),
            new PointF(bounds.X, bounds.Y + bounds.Height / 3 * 2),
            new PointF(bounds.X + bounds.Width / 3 * 2, bounds.Y + bounds.Height / 3 * 2),
            new PointF(bounds.X + bounds.Width / 3 * 2, bounds.Bottom),
            new PointF(bounds.Right, bounds.Y + bounds.Height / 2),
            new PointF(bounds.X + bounds.Width / 3 * 2, bounds.Y),
            new PointF(bounds.X + bounds.Width / 3 * 2, bounds.Y + bounds.Height / 3)};
        }


        /// <summary>
        /// The rotation grip's icon: a ring three quarters round, open at the top right, with an
        /// arrow head at its open end.
        /// </summary>
        public static GraphicsPath GetRotateIconShape(RectangleF bounds)
        {
            // The ring thickness is a quarter of the width, and the same value is used vertically,
            // so the icon is built for square bounds. Example (0,0,40,40): ring 10, inner
            // (10,10,20,20).
            float ring = bounds.Width / 4;
            RectangleF inner = RectangleF.Inflate(bounds, -ring, -ring);
            GraphicsPath path = new GraphicsPath();
            // GDI+ angles grow clockwise on screen. Sweeping 270 degrees from 0 runs from the
            // right middle (40,20) down through the bottom and left edges to the top middle
            // (20,0), leaving the top-right quarter open.
            path.AddArc(bounds, 0, 270);
            // AddLine joins the arc end (20,0) up to (20,-5) on its own. The head's outer edge
            // then runs to its tip at (30,5), so the head sticks ring/2 above the bounds.
            path.AddLine(bounds.X + bounds.Width / 2, bounds.Y - ring / 2, bounds.X + bounds.Width * 0.75f, bounds.Y + ring / 2);
            // The implied segment from the tip (30,5) back to (20,15) forms the head's lower edge.
            // This line then rises to the inner arc's top at (20,10).
            path.AddLine(bounds.X + bounds.Width / 2, bounds.Y + ring * 1.5f, bounds.X + bounds.Width / 2, inner.Y);
            // The inner arc sweeps counter-clockwise from the top back to the right middle
            // (30,20). CloseFigure joins that point to the outer arc's start (40,20), sealing the
            // ring's cut end.
            path.AddArc(inner, 270, -270);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// The move grip's icon: a cross whose four arms end in arrow heads.
        /// </summary>
        public static PointF[] GetMoveIconPoints(RectangleF bounds)
        {
            // All offsets are measured from the centre, so the quarter below can be rotated about
            // (0,0) and shifted back afterwards.
            float cx = bounds.X + bounds.Width / 2, cy = bounds.Y + bounds.Height / 2;
            // The shaft is 2*arm wide (a quarter of the width). The head starts neck away from the
            // centre and is 2*head wide. neck is always a quarter of the width. Example W=H=32:
            // arm 4, head 8, neck 8.
            float arm = bounds.Width / 8, head = bounds.Width / 4, neck = bounds.Width / 2 - head;
            // The top arm, traced clockwise from its inner left corner. With W=H=32 and centre
            // (16,16) these become (12,12),(12,8),(8,8),(16,0),(24,8),(20,8).
            PointF[] quarter = { new PointF(-arm, -arm), new PointF(-arm, -neck), new PointF(-head, -neck), new PointF(0, -bounds.Height / 2), new PointF(head, -neck), new PointF(arm, -neck) };
            List<PointF> points = new List<PointF>();
            // The top arm turned by 0, 90, 180 and 270 degrees around the center.
            for (int turn = 0; turn < 4; turn++)
                foreach (PointF p in quarter)
                {
                    PointF r = p;
                    for (int i = 0; i < turn; i++)
                        r = new PointF(-r.Y, r.X);
                    points.Add(new PointF(cx + r.X, cy + r.Y));
                }
            // The result has 24 points, six per arm. Each arm starts at its inner corner, so
            // consecutive arms join along the shaft edges without extra points.
            return points.ToArray();
        }

        public static PointF[] GetPlusPoints(RectangleF bounds)
        {
            // The two-thirds offsets are truncated to whole numbers, but the one-third offsets are
            // not. For a width of 10 the inner vertical edges sit at 3.33 and 6, so the arms can
            // come out slightly uneven.
            int width = (int)((float)bounds.Width / 3 * 2);
            int height = (int)((float)bounds.Height / 3 * 2);
            // Thirteen points trace the plus clockwise from the upper corner of the left arm; the
            // last point repeats the first.
            return new PointF[]{
            new PointF(bounds.X, bounds.Y + bounds.Height / 3),
            new PointF(bounds.X + bounds.Width / 3, bounds.Y + bounds.Height / 3),
            new PointF(bounds.X + bounds.Width / 3, bounds.Y),
            new PointF(bounds.X + width, bounds.Y),
            new PointF(bounds.X + width, bounds.Y + bounds.Height / 3),
            new PointF(bounds.X + bounds.Width, bounds.Y + bounds.Height / 3),
            new PointF(bounds.X + bounds.Width, bounds.Y + height),
            new PointF(bounds.X + width, bounds.Y + height),
            new PointF(bounds.X + width, bounds.Y + bounds.Height),
            new PointF(bounds.X + bounds.Width / 3, bounds.Y + bounds.Height),
            new PointF(bounds.X + bounds.Width / 3, bounds.Y + height),
            new PointF(bounds.X, bounds.Y + height),
            new PointF(bounds.X, bounds.Y + bounds.Height / 3)};
        }

        /// <summary>
        /// The figure is scaled from drawingBounds.Height. The head is a circle Height/4 across,
        /// centred horizontally. The arms are one line across the full width at Height/3. The body
        /// runs from the head's bottom to a hip point at 5/8 of the height, and the legs go from
        /// the hip to both bottom corners. Example (0,0,40,80): head (10,0,20,20), hip (20,50),
        /// arms at y 26.7.
        /// </summary>
        public static void DrawStickMan(DiagramDrawer drawer,
            DrawingParameters param, ConcreteDiagramItem item, ItemStyle style, RectangleF drawingBounds)
        {
            // A zero or negative height draws nothing at all.
            if (drawingBounds.Height > 0)
            {
                RectangleF headBounds = new RectangleF(drawingBounds.Left + drawingBounds.Width / 2 - drawingBounds.Height / 8, drawingBounds.Top, drawingBounds.Height / 4, drawingBounds.Height / 4);
                PointF bodyTop = new PointF(headBounds.Left + headBounds.Width / 2, drawingBounds.Top + drawingBounds.Height / 8 * 5);

                GraphicsPath path = new GraphicsPath();
                // Each stroke is its own figure, so the path strokes four separate segments rather
                // than one connected line. Closing a figure that holds one line only joins its end
                // back to its start.
                path.StartFigure();
                path.AddLine(headBounds.Left + headBounds.Width / 2, headBounds.Bottom, bodyTop.X, bodyTop.Y);
                path.CloseFigure();

                path.StartFigure();
                path.AddLine(drawingBounds.Left, drawingBounds.Top + drawingBounds.Height / 3, drawingBounds.Right, drawingBounds.Top + drawingBounds.Height / 3);
                path.CloseFigure();

                path.StartFigure();
                path.AddLine(bodyTop.X, bodyTop.Y, drawingBounds.Left, drawingBounds.Bottom);
                path.CloseFigure();

                path.StartFigure();
                path.AddLine(bodyTop.X, bodyTop.Y, drawingBounds.Right, drawingBounds.Bottom);
                path.CloseFigure();

                item.GetHashCode();
                // Only the head gets shadow and fill. The body path is stroked with the border
                // only, and after the head, so its lines lie on top.
                drawer.DrawEllipseShadow(style, headBounds);
                drawer.DrawEllipseBackground(style, headBounds);
                drawer.DrawEllipseBorder(style, headBounds);
                drawer.DrawPathBorder(style, path, drawingBounds);
            }
        }

        /// <summary>
        /// Same geometry as DrawStickMan, but drawn as outline only: the head's border and the body
        /// path, with no shadow or fill.
        /// </summary>
        public static void DrawStickManIcon(DiagramDrawer drawer,
            DrawingParameters param, ItemStyle style, RectangleF drawingBounds)
        {
            if (drawingBounds.Height > 0)
            {
                RectangleF headBounds = new RectangleF(drawingBounds.Left + drawingBounds.Width / 2 - drawingBounds.Height / 8, drawingBounds.Top, drawingBounds.Height / 4, drawingBounds.Height / 4);
                PointF bodyTop = new PointF(headBounds.Left + headBounds.Width / 2, drawingBounds.Top + drawingBounds.Height / 8 * 5);

                GraphicsPath path = new GraphicsPath();
                path.StartFigure();
                path.AddLine(headBounds.Left + headBounds.Width / 2, headBounds.Bottom, bodyTop.X, bodyTop.Y);
                path.CloseFigure();

                path.StartFigure();
                path.AddLine(drawingBounds.Left, drawingBounds.Top + drawingBounds.Height / 3, drawingBounds.Right, drawingBounds.Top + drawingBounds.Height / 3);
                path.CloseFigure();

                path.StartFigure();
                path.AddLine(bodyTop.X, bodyTop.Y, drawingBounds.Left, drawingBounds.Bottom);
                path.CloseFigure();

                path.StartFigure();
                path.AddLine(bodyTop.X, bodyTop.Y, drawingBounds.Right, drawingBounds.Bottom);
                path.CloseFigure();

                drawer.DrawEllipseBorder(style, headBounds);
                drawer.DrawPathBorder(style, path, drawingBounds);
            }
        }

        public static void DrawTwoMergedCircles(DiagramDrawer drawer,
            DrawingParameters param, ItemStyle style, RectangleF bounds, bool onlyBorders)
        {
            // side is the diameter of both circles. The pair spans 1.5 * side, so the diameter is
            // limited to two thirds of the width and to the full height. Example 60x30: side =
            // min(40, 30) = 30.
            float side = Math.Min(bounds.Width / 3 * 2, bounds.Height);
            // The pair is centred in both directions. With the example, r1 starts at X + (60 - 45)
            // / 2 = X + 7.5, and r2 at X + 22.5.
            RectangleF r1 = new RectangleF(
                bounds.X + (bounds.Width - ((side) / 2) * 3) / 2,
                bounds.Y + (bounds.Height - side) / 2,
                side,
                side);
            RectangleF r2 = DrawingUtils.OffsetRectangle(r1, side / 2, 0);

            if (!onlyBorders)
            {
                // Both shadows are drawn first, then both backgrounds, then both borders. This way
                // r2's shadow never covers r1's fill, and both full outlines stay visible across
                // the overlap.
                drawer.DrawEllipseShadow(style, r1);
                drawer.DrawEllipseShadow(style, r2);
                drawer.DrawEllipseBackground(style, r1);
                drawer.DrawEllipseBackground(style, r2);
            }

            drawer.DrawEllipseBorder(style, r1);
            drawer.DrawEllipseBorder(style, r2);
        }

        public static void DrawParallelogram(DiagramDrawer drawer,
            DrawingParameters param, ItemStyle style, RectangleF bounds, bool onlyBorders)
        {
            // The points come from GetParallelogramPoints, which slants the top edge right by a
            // fifth of the width.
            PointF[] points = GetParallelogramPoints(bounds);

            if (!onlyBorders)
            {
                drawer.DrawPolygonShadow(style, points, bounds);
                drawer.DrawPolygonBackground(style, points, bounds);
            }
            drawer.DrawPolygonBorder(style, points, bounds);
        }

        /// <summary>
        /// The given points as a closed polygon, with shadow and background unless onlyBorders.
        /// </summary>
        public static void DrawSpecificPolygon(DiagramDrawer drawer,
            DrawingParameters param, ItemStyle style, RectangleF bounds, PointF[] points, bool onlyBorders)
        {
            if (!onlyBorders)
            {
                drawer.DrawPolygonShadow(style, points, bounds);
                drawer.DrawPolygonBackground(style, points, bounds);
            }
            drawer.DrawPolygonBorder(style, points, bounds);
        }

        /// <summary>
        /// The given points as an open line.
        /// </summary>
        public static void DrawSpecificPolyline(DiagramDrawer drawer,
            DrawingParameters param, ItemStyle style, RectangleF bounds, PointF[] points)
        {
            drawer.DrawLines(style, points);
        }

        public static void DrawParallelogramWithLine(DiagramDrawer drawer,
            DrawingParameters param, ItemStyle style, RectangleF bounds, bool onlyBorders)
        {
            PointF[] points = GetParallelogramPoints(bounds);

            if (!onlyBorders)
            {
                drawer.DrawPolygonShadow(style, points, bounds);
                drawer.DrawPolygonBackground(style, points, bounds);
            }
            drawer.DrawPolygonBorder(style, points, bounds);

            // A fifth of the width repeats the slant in GetParallelogramPoints. The line from (X +
            // W/5, Bottom) to (X + 2W/5, Top) therefore runs parallel to the left side, one slant
            // width to its right.
            float parallelogramOffset = bounds.Width / 5f;

            PointF lineStartPoint = new PointF(bounds.X + parallelogramOffset, bounds.Bottom);
            PointF lineEndPoint = new PointF(bounds.X + parallelogramOffset * 2, bounds.Y);

            drawer.DrawLine(style, lineStartPoint, lineEndPoint);
        }

        public static void DrawGoal(DiagramDrawer drawer,
            DrawingParameters param, ItemStyle style, RectangleF bounds)
        {

            // Each ring is derived from the one before it by DrawingUtils.InflateRectangle with
            // -4. The outer two are stroked, and the innermost is filled solid in the border
            // colour, not the style's background.
            RectangleF ring1 = DrawingUtils.InflateRectangle(bounds, -4);
            RectangleF ring2 = DrawingUtils.InflateRectangle(ring1, -4);

            drawer.DrawEllipseBorder(style, bounds);
            drawer.DrawEllipseBorder(style, ring1);
            drawer.FillEllipse(new SolidBrush(style.Border.BorderColor), ring2);
        }

        public static void DrawWheel(DiagramDrawer drawer,
            DrawingParameters param, ItemStyle style, RectangleF bounds)
        {

            // The outer bounds are not stroked here; only ring1 is outlined and ring2 is filled as
            // a hub. The spokes below still reach the full bounds.
            RectangleF ring1 = DrawingUtils.InflateRectangle(bounds, -4);
            RectangleF ring2 = DrawingUtils.InflateRectangle(ring1, -6);

            drawer.DrawEllipseBorder(style, ring1);
            drawer.FillEllipse(new SolidBrush(style.Border.BorderColor), ring2);

            float centerX = bounds.X + bounds.Width / 2;
            float centerY = bounds.Y + bounds.Height / 2;

            // The vertical and horizontal spokes run through the centre across the whole bounds,
            // past the ring1 outline.
            drawer.DrawLine(style, new PointF(centerX, bounds.Y), new PointF(centerX, bounds.Bottom));
            drawer.DrawLine(style, new PointF(bounds.X, centerY), new PointF(bounds.Right, centerY));

            // Only one point is computed on the bounds' ellipse. Its offset (ox, oy) from the
            // top-left corner is mirrored to get the other three ends: diag1 ends at (Right - ox,
            // Bottom - oy) and diag2 runs from (Right - ox, Y + oy) to (X + ox, Bottom - oy), so
            // both diagonals pass through the centre.
            PointF diag1Start = DrawingUtils.GetPointOnEllipseByAngle(new PointF(centerX, centerY), bounds.Width / 2, bounds.Height / 2, 45);
            PointF diag1StartOffset = new PointF((diag1Start.X - bounds.X), (diag1Start.Y - bounds.Y));

            PointF diag2Start = new PointF(bounds.X + bounds.Width - diag1StartOffset.X, bounds.Y + diag1StartOffset.Y);
            PointF diag1End = new PointF(bounds.X + bounds.Width - diag1StartOffset.X, bounds.Y + bounds.Height - diag1StartOffset.Y);
            PointF diag2End = new PointF(bounds.X + diag1StartOffset.X, bounds.Y + bounds.Height - diag1StartOffset.Y);
            drawer.DrawLine(style, diag1Start, diag1End);
            drawer.DrawLine(style, diag2Start, diag2End);
        }

        public static void DrawHorizontalLollipop(DiagramDrawer drawer,
            DrawingParameters param, ItemStyle style, RectangleF bounds)
        {
            // The circle loses 6 on the left and 6 in height, with its top moved down 3, so it
            // stays vertically centred. The stem is the remaining 6 on the left. Example with a
            // 30x30 border: circle (6,3,24,24), stem from (0,15) to (6,15), ending at the circle's
            // leftmost point.
            RectangleF border = DrawingUtils.GetSquareBounds(bounds);
            RectangleF circleBounds = new RectangleF(
                border.X + 6,
                border.Y + 3,
                border.Width - 6,
                border.Height - 6);
            drawer.DrawEllipseBorder(style, circleBounds);
            float centerY = border.Y + border.Height / 2;
            drawer.DrawLine(style, new PointF(border.X, centerY), new PointF(border.X + 6, centerY));
        }

        public static void DrawDiagonalLollipop(DiagramDrawer drawer,
            DrawingParameters param, ItemStyle style, RectangleF bounds)
        {
            // The circle is pushed to the top-right corner by 7 in each direction, for example
            // (7,0,23,23) in a 30x30 border. The stem runs from the circle point at angle 315 to
            // the border's bottom-left corner.
            RectangleF border = DrawingUtils.GetSquareBounds(bounds);
            RectangleF circleBounds = new RectangleF(
                border.X + 7,
                border.Y,
                border.Width - 7,
                border.Height - 7);
            drawer.DrawEllipseBorder(style, circleBounds);
            PointF lineStartPoint = DrawingUtils.GetPointOnCircle(DrawingUtils.GetCenterOfRectangle(circleBounds), circleBounds.Width / 2, 315);
            drawer.DrawLine(style, lineStartPoint, new PointF(border.X, border.Bottom));
        }

        /// <summary>A hexagon with its points to the left and right, filling the bounds.</summary>
        public static void DrawHorizontalHexagon(DiagramDrawer drawer,
            DrawingParameters param, ItemStyle style, RectangleF bounds)
        {
            // There is no onlyBorders flag, so shadow, background and border are always drawn. The
            // points come from ShapeLibrary.
            PointF[] points = ShapeLibrary.GetHorizontalHexagonShapePoints(bounds);
            drawer.DrawPolygonShadow(style, points, bounds);
            drawer.DrawPolygonBackground(style, points, bounds);
            drawer.DrawPolygonBorder(style, points, bounds);
        }

        public static void DrawChevron(DiagramDrawer drawer,
    DrawingParameters param, ItemStyle style, RectangleF bounds, bool onlyBorders)
        {
            // The points come from GetChevronPoints. The onlyBorders flag decides whether shadow
            // and fill are drawn before the border.
            PointF[] points = GetChevronPoints(bounds);

            if (!onlyBorders)
            {
                drawer.DrawPolygonShadow(style, points, bounds);
                drawer.DrawPolygonBackground(style, points, bounds);
            }
            drawer.DrawPolygonBorder(style, points, bounds);
        }

        /// <summary>
        /// An upward-pointing chevron: the top middle and the notch at three quarters of the height
        /// share the same x, and the arms drop to the bottom corners. Example (0,0,40,40):
        /// (20,0),(40,10),(40,40),(20,30),(0,40),(0,10).
        /// </summary>
        public static PointF[] GetChevronPoints(RectangleF bounds)
        {
            PointF[] points = new PointF[6];

            float middleX = bounds.X + bounds.Width / 2;
            float offsetY = bounds.Height / 4;
            float top2Y = bounds.Y + offsetY;
            float bottom2Y = bounds.Y + offsetY * 3;

            points[0] = new PointF(middleX, bounds.Y);
            points[1] = new PointF(bounds.Right, top2Y);
            points[2] = new PointF(bounds.Right, bounds.Bottom);
            points[3] = new PointF(middleX, bottom2Y);
            points[4] = new PointF(bounds.Left, bounds.Bottom);
            points[5] = new PointF(bounds.Left, top2Y);

            return points;
        }


        public static void DrawDownArrow(DiagramDrawer drawer,
DrawingParameters param, ItemStyle style, RectangleF bounds, bool onlyBorders)
        {
            // The four arrow Draw methods differ only in which point builder they call; each draws
            // the same polygon with shadow, background and then border.
            PointF[] points = GetDownArrowPoints(bounds);

            if (!onlyBorders)
            {
                drawer.DrawPolygonShadow(style, points, bounds);
                drawer.DrawPolygonBackground(style, points, bounds);
            }
            drawer.DrawPolygonBorder(style, points, bounds);
        }


        /// <summary>
        /// The shaft covers the middle half of the width, from the top down to three quarters of
        /// the height. The head spans the full width and ends at the bottom centre. Eight points,
        /// the last repeating the first. Example (0,0,40,40): shaft x 10..30, head base y 30, tip
        /// (20,40).
        /// </summary>
        public static PointF[] GetDownArrowPoints(RectangleF bounds)
        {
            float left2X = bounds.X + bounds.Width / 4;
            float right2X = bounds.X + bounds.Width / 4 * 3;
            float middleX = bounds.X + bounds.Width / 2;
            float bottom2Y = bounds.Y + bounds.Height / 4 * 3;

            PointF[] points = new PointF[]
            {
            new PointF(left2X, bounds.Y),
            new PointF(left2X, bottom2Y),
            new PointF(bounds.X, bottom2Y),
            new PointF(middleX, bounds.Bottom),
            new PointF(bounds.Right, bottom2Y),
            new PointF(right2X, bottom2Y),
            new PointF(right2X, bounds.Y),
            new PointF(left2X, bounds.Y)
            };

            return points;
        }

        public static void DrawUpArrow(DiagramDrawer drawer,
DrawingParameters param, ItemStyle style, RectangleF bounds, bool onlyBorders)
        {
            PointF[] points = GetUpArrowPoints(bounds);

            if (!onlyBorders)
            {
                drawer.DrawPolygonShadow(style, points, bounds);
                drawer.DrawPolygonBackground(style, points, bounds);
            }
            drawer.DrawPolygonBorder(style, points, bounds);
        }

        /// <summary>
        /// Mirror of GetDownArrowPoints: the shaft rises from the bottom to a quarter of the
        /// height, and the tip is at the top centre. Example (0,0,40,40): head base y 10, tip
        /// (20,0).
        /// </summary>
        public static PointF[] GetUpArrowPoints(RectangleF bounds)
        {
            float left2X = bounds.X + bounds.Width / 4;
            float right2X = bounds.X + bounds.Width / 4 * 3;
            float middleX = bounds.X + bounds.Width / 2;
            float top2 = bounds.Y + bounds.Height / 4;

            PointF[] points = new PointF[]
            {
            new PointF(left2X, bounds.Bottom),
            new PointF(left2X, top2),
            new PointF(bounds.X, top2),
            new PointF(middleX, bounds.Y),
            new PointF(bounds.Right, top2),
            new PointF(right2X, top2),
            new PointF(right2X, bounds.Bottom),
            new PointF(left2X, bounds.Bottom)
            };

            return points;
        }

        public static void DrawRightArrow(DiagramDrawer drawer,
DrawingParameters param, ItemStyle style, RectangleF bounds, bool onlyBorders)
        {
            PointF[] points = GetRightArrowPoints(bounds);

            if (!onlyBorders)
            {
                drawer.DrawPolygonShadow(style, points, bounds);
                drawer.DrawPolygonBackground(style, points, bounds);
            }
            drawer.DrawPolygonBorder(style, points, bounds);
        }

        /// <summary>
        /// The shaft covers the middle half of the height, and the head starts at three quarters of
        /// the width (the variable left2X holds that x). Example (0,0,40,40): shaft y 10..30, head
        /// base x 30, tip (40,20).
        /// </summary>
        public static PointF[] GetRightArrowPoints(RectangleF bounds)
        {
            float top2Y = bounds.Y + bounds.Height / 4;
            float bottom2Y = bounds.Y + bounds.Height / 4 * 3;
            float middleY = bounds.Y + bounds.Height / 2;
            float left2X = bounds.X + bounds.Width / 4 * 3;

            PointF[] points = new PointF[]
            {
            new PointF(bounds.X, top2Y ),
            new PointF(left2X, top2Y),
            new PointF(left2X, bounds.Y),
            new PointF(bounds.Right, middleY),
            new PointF(left2X, bounds.Bottom),
            new PointF(left2X, bottom2Y ),
            new PointF(bounds.X, bottom2Y ),
            new PointF(bounds.X, top2Y )
            };

            return points;
        }


        public static void DrawLeftArrow(DiagramDrawer drawer,
DrawingParameters param, ItemStyle style, RectangleF bounds, bool onlyBorders)
        {
            PointF[] points = GetLeftArrowPoints(bounds);

            if (!onlyBorders)
            {
                drawer.DrawPolygonShadow(style, points, bounds);
                drawer.DrawPolygonBackground(style, points, bounds);
            }
            drawer.DrawPolygonBorder(style, points, bounds);
        }

        /// <summary>
        /// Mirror of GetRightArrowPoints: the head base sits at a quarter of the width (right2X),
        /// the tip is at the left middle, and the shaft runs to the right edge.
        /// </summary>
        public static PointF[] GetLeftArrowPoints(RectangleF bounds)
        {
            float top2Y = bounds.Y + bounds.Height / 4;
            float bottom2Y = bounds.Y + bounds.Height / 4 * 3;
            float middleY = bounds.Y + bounds.Height / 2;
            float right2X = bounds.X + bounds.Width / 4;

            PointF[] points = new PointF[]
            {
            new PointF(bounds.Right, top2Y ),
            new PointF(right2X, top2Y),
            new PointF(right2X, bounds.Y),
            new PointF(bounds.X, middleY),
            new PointF(right2X, bounds.Bottom),
            new PointF(right2X, bottom2Y ),
            new PointF(bounds.Right, bottom2Y ),
            new PointF(bounds.Right, top2Y )
            };

            return points;
        }

        public static void DrawMaxRoundedRectangle(DiagramDrawer drawer,
            DrawingParameters param, ItemStyle style, RectangleF bounds, bool onlyBorders)
        {
            // GetBoundsWithinBounds is asked for a 2:1 proportioned rectangle inside bounds. The
            // path and all three passes use that rectangle, not the caller's bounds.
            RectangleF squareBounds = DrawingUtils.GetBoundsWithinBounds(new SizeF(2, 1), bounds, true);

            // The shorter side is passed as the rounding size. For a 2:1 rectangle that is its
            // height.
            GraphicsPath path = DrawingUtils.GetRoundRectPath(
                squareBounds,
                Math.Min(squareBounds.Width, squareBounds.Height));

            if (!onlyBorders)
            {
                drawer.DrawPathShadow(style, path, squareBounds);
                drawer.DrawPathBackground(style, path, squareBounds);
            }
            drawer.DrawPathBorder(style, path, squareBounds);
        }

        /// <summary>
        /// ellipseHeight is a fifth of the height. The sides run from Y + e to Bottom - e. Two
        /// Beziers each approximate a quarter ellipse to form the rounded bottom. The top edge is
        /// concave: it dips to Y + 2e at the middle instead of rising to Y. Example H=50: sides
        /// span 10..40, the bottom reaches 50, and the top dips to 20 at the centre.
        /// </summary>
        public static GraphicsPath GetVerticalHalfCylinderPath(RectangleF bounds)
        {
            GraphicsPath path = new GraphicsPath();

            // Zero or negative width or height returns an empty path.
            if (bounds.Width > 0 && bounds.Height > 0)
            {
                float ellipseHeight = bounds.Height / 5;
                path.StartFigure();
                path.AddLine(bounds.X, bounds.Y + ellipseHeight, bounds.X, bounds.Bottom - ellipseHeight);
                path.AddBezier(
                    bounds.X, bounds.Bottom - ellipseHeight,
                    bounds.X, bounds.Bottom - ellipseHeight / 2,
                    bounds.X + bounds.Width / 4, bounds.Bottom,
                    bounds.X + bounds.Width / 2, bounds.Bottom);
                path.AddBezier(
                    bounds.X + bounds.Width / 2, bounds.Bottom,
                    bounds.Right - bounds.Width / 4, bounds.Bottom,
                    bounds.Right, bounds.Bottom - ellipseHeight / 2,
                    bounds.Right, bounds.Bottom - ellipseHeight);
                path.AddLine(bounds.Right, bounds.Bottom - ellipseHeight, bounds.Right, bounds.Y + ellipseHeight);
                path.AddBezier(
                    bounds.Right, bounds.Y + ellipseHeight,
                    bounds.Right, bounds.Y + ellipseHeight * 1.5f,
                    bounds.Right - bounds.Width / 4, bounds.Y + ellipseHeight * 2,
                    bounds.X + bounds.Width / 2, bounds.Y + ellipseHeight * 2);
                path.AddBezier(
                    bounds.X + bounds.Width / 2, bounds.Y + ellipseHeight * 2,
                    bounds.X + bounds.Width / 4, bounds.Y + ellipseHeight * 2,
                    bounds.X, bounds.Y + ellipseHeight * 1.5f,
                    bounds.X, bounds.Y + ellipseHeight);
                path.CloseFigure();
            }

            return path;
        }

        /// <summary>
        /// ellipseWidth is a fifth of the width. The top and bottom run straight from X to Right -
        /// e, the right end bulges out to Right, and the left end is concave, curving in to X + e
        /// at mid-height. Example W=50: straight edges 0..40, right cap reaches 50, left end dips
        /// in to x 10.
        /// </summary>
        public static GraphicsPath GetHorizontalHalfCylinderPath(RectangleF bounds)
        {
            GraphicsPath path = new GraphicsPath();

            if (bounds.Width > 0 && bounds.Height > 0)
            {
                float ellipseWidth = bounds.Width / 5;
                path.StartFigure();
                path.AddLine(bounds.X, bounds.Y, bounds.Right - ellipseWidth, bounds.Y);
                path.AddBezier(
                    bounds.Right - ellipseWidth, bounds.Y,
                    bounds.Right - ellipseWidth / 2, bounds.Y,
                    bounds.Right, bounds.Y + bounds.Height / 4,
                    bounds.Right, bounds.Y + bounds.Height / 2);
                path.AddBezier(
                    bounds.Right, bounds.Y + bounds.Height / 2,
                    bounds.Right, bounds.Bottom - bounds.Height / 4,
                    bounds.Right - ellipseWidth / 2, bounds.Bottom,
                    bounds.Right - ellipseWidth, bounds.Bottom);
                path.AddLine(bounds.Right - ellipseWidth, bounds.Bottom, bounds.X, bounds.Bottom);
                path.AddBezier(
                    bounds.X, bounds.Bottom,
                    bounds.X + ellipseWidth * 0.5f, bounds.Bottom,
                    bounds.X + ellipseWidth, bounds.Bottom - bounds.Height / 4,
                    bounds.X + ellipseWidth, bounds.Y + bounds.Height / 2);
                path.AddBezier(
                    bounds.X + ellipseWidth, bounds.Y + bounds.Height / 2,
                    bounds.X + ellipseWidth, bounds.Y + bounds.Height / 4,
                    bounds.X + ellipseWidth * 0.5f, bounds.Y,
                    bounds.X, bounds.Y);
                path.CloseFigure();
            }

            return path;
        }


        public static void DrawHorizontalHalfCylinder(DiagramDrawer drawer,
               DrawingParameters param, ItemStyle style, RectangleF bounds, bool onlyBorders)
        {
            // The half cylinder is fitted into a 2:1 rectangle from GetBoundsWithinBounds. The
            // path and all passes use that rectangle.
            RectangleF squareBounds = DrawingUtils.GetBoundsWithinBounds(new SizeF(2, 1), bounds, true);

            GraphicsPath path = GetHorizontalHalfCylinderPath(squareBounds);
            if (!onlyBorders)
            {
                drawer.DrawPathShadow(style, path, squareBounds);
                drawer.DrawPathBackground(style, path, squareBounds);
            }
            drawer.DrawPathBorder(style, path, squareBounds);
        }


        public static void DrawTwoSemiCircles(DiagramDrawer drawer,
DrawingParameters param, ItemStyle style, RectangleF bounds, bool onlyBorders)
        {
            // Both half discs are in one path, so each pass draws them together.
            GraphicsPath path = GetTwoSemiCirclesPath(bounds);

            if (!onlyBorders)
            {
                drawer.DrawPathShadow(style, path, bounds);
                drawer.DrawPathBackground(style, path, bounds);
            }
            drawer.DrawPathBorder(style, path, bounds);
        }

        public static GraphicsPath GetTwoSemiCirclesPath(RectangleF bounds)
        {
            GraphicsPath path = new GraphicsPath();
            if (bounds.Width > 0 && bounds.Height > 0)
            {
                // side is the shorter dimension. A tenth of it becomes the gap between the flat
                // edges, and the rest becomes the diameter. Example: side 40 gives an offset of 4
                // and a diameter of 36.
                float side = Math.Min(bounds.Width, bounds.Height);
                float semicircleOffset = side / 10;
                float semicircleDiameter = side - semicircleOffset;
                // Horizontally the pair is centred on side, because the second disc sits offset
                // further right; vertically each disc is centred on its own diameter.
                RectangleF semicircle1Bounds = new RectangleF(
                    bounds.X + (bounds.Width - side) / 2,
                    bounds.Y + (bounds.Height - semicircleDiameter) / 2,
                    semicircleDiameter,
                    semicircleDiameter);
                // Starting at 90 (bottom) and sweeping 180 clockwise covers the bottom, left and
                // top, so this pie is the left half disc.
                path.AddPie(semicircle1Bounds.X, semicircle1Bounds.Y, semicircle1Bounds.Width, semicircle1Bounds.Height, 90, 180);

                RectangleF semicircle2Bounds = semicircle1Bounds;
                semicircle2Bounds.X += semicircleOffset;

                // Starting at 270 (top) and sweeping 180 gives the right half disc. Shifted by the
                // offset, its flat edge sits 4 to the right in the example, and the pair spans
                // exactly side.
                path.AddPie(semicircle2Bounds.X, semicircle2Bounds.Y, semicircle2Bounds.Width, semicircle2Bounds.Height, 270, 180);
            }

            return path;
        }

        /// <summary>
        /// A five-point page outline inside the square with its top-right corner cut. Example
        /// square (0,0,30,30): (4,0),(4,30),(26,30),(26,8),(16,0). The page is narrower than the
        /// square and centred in it.
        /// </summary>
        public static PointF[] GetDocumentOutlinePoints(RectangleF squareBounds)
        {
            PointF[] points = new PointF[5] { 
                new PointF(0.13333333333333333f * squareBounds.Width + squareBounds.X, 0 * squareBounds.Height + squareBounds.Y),
                new PointF(0.13333333333333333f * squareBounds.Width + squareBounds.X, 1 * squareBounds.Height + squareBounds.Y),
                new PointF(0.8666666666666667f * squareBounds.Width + squareBounds.X, 1 * squareBounds.Height + squareBounds.Y),
                new PointF(0.8666666666666667f * squareBounds.Width + squareBounds.X, 0.26666666666666666f * squareBounds.Height + squareBounds.Y),
                new PointF(0.5333333333333333f * squareBounds.Width + squareBounds.X, 0 * squareBounds.Height + squareBounds.Y)
            };

            return points;
        }

        /// <summary>
        /// The fold triangle shares (16,0) and (26,8) with the outline in the example and adds the
        /// inner corner (16,8).
        /// </summary>
        public static PointF[] GetDocumentCornerPoints(RectangleF squareBounds)
        {
            PointF[] points = new PointF[3] { 
                new PointF(0.5333333333333333f * squareBounds.Width + squareBounds.X, 0 * squareBounds.Height + squareBounds.Y),
                new PointF(0.8666666666666667f * squareBounds.Width + squareBounds.X, 0.26666666666666666f * squareBounds.Height + squareBounds.Y),
                new PointF(0.5333333333333333f * squareBounds.Width + squareBounds.X, 0.26666666666666666f * squareBounds.Height + squareBounds.Y)
            };

            return points;
        }

        public static void DrawDocument(DiagramDrawer drawer,
    DrawingParameters param, ItemStyle style, RectangleF bounds, bool onlyBorders)
        {
            // Both point sets are computed from the same square so that the fold triangle lines up
            // with the outline's cut.
            RectangleF squareBounds = DrawingUtils.GetSquareBounds(bounds);
            PointF[] outline = GetDocumentOutlinePoints(squareBounds);
            PointF[] corner = GetDocumentCornerPoints(squareBounds);

            if (!onlyBorders)
            {
                drawer.DrawPolygonShadow(style, outline, squareBounds);
                drawer.DrawPolygonBackground(style, outline, squareBounds);
            }
            // Only the outline gets shadow and fill. The fold triangle is stroked after the
            // outline's border, with no fill of its own.
            drawer.DrawPolygonBorder(style, outline, squareBounds);
            drawer.DrawPolygonBorder(style, corner, squareBounds);
        }


        public static void DrawComponent(DiagramDrawer drawer,
    DrawingParameters param, ItemStyle style, RectangleF bounds, bool onlyBorders)
        {
            // Everything is measured in units of a fifth of the height. Example H=50: both tabs
            // are 10 tall and 20 wide, at y 10 and y 30, and the main body starts 10 to the right.
            float leftWidgetHeight = bounds.Height / 5;
            RectangleF leftWidget1 = new RectangleF(
                bounds.X,
                bounds.Y + leftWidgetHeight,
                leftWidgetHeight * 2,
                leftWidgetHeight);
            RectangleF leftWidget2 = new RectangleF(
                bounds.X,
                bounds.Y + leftWidgetHeight * 3,
                leftWidgetHeight * 2,
                leftWidgetHeight);
            // The main body starts one unit in from the left, so each tab sticks out one unit to
            // the left and overlaps one unit into the body.
            RectangleF mainRectangle = new RectangleF(
                bounds.X + leftWidgetHeight,
                bounds.Y,
                bounds.Width - leftWidgetHeight,
                bounds.Height);

            if (!onlyBorders)
            {
                // The body is finished, border included, before any tab is drawn. The tabs' fills
                // therefore cover the body's left border where they overlap it, and the tab
                // borders lie on top.
                drawer.DrawRectangleShadow(style, mainRectangle);
                drawer.DrawRectangleBackground(style, mainRectangle);
            }
            drawer.DrawRectangleBorder(style, mainRectangle);

            if (!onlyBorders)
            {
                drawer.DrawRectangleShadow(style, leftWidget1);
                drawer.DrawRectangleShadow(style, leftWidget2);
                drawer.DrawRectangleBackground(style, leftWidget1);
                drawer.DrawRectangleBackground(style, leftWidget2);
            }
            drawer.DrawRectangleBorder(style, leftWidget1);
            drawer.DrawRectangleBorder(style, leftWidget2);
        }

        public static void DrawDevice(DiagramDrawer drawer,
    DrawingParameters param, ItemStyle style, RectangleF bounds, bool onlyBorders)
        {
            // The rounding size is a sixth of the shorter side. The base trapezoid narrows by a
            // tenth of the width on each side at its top. Example 60x50: screen 60x40, base from y
            // 40 to 50, top edge from x 6 to 54.
            float borderSize = Math.Min(bounds.Width, bounds.Height) / 6;
            float baseOffset = bounds.Width / 10;
            // The screen takes the top four fifths of the height, and the base takes what is left
            // below it.
            RectangleF mainBounds = new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height / 5 * 4);
            GraphicsPath path = DrawingUtils.GetRoundRectPath(mainBounds, borderSize);
            RectangleF baseBounds = new RectangleF(bounds.X, mainBounds.Bottom, bounds.Width, bounds.Height - mainBounds.Height);
            PointF[] basePoints = new PointF[]{
            new PointF(baseBounds.X, baseBounds.Bottom),
            new PointF(baseBounds.Right, baseBounds.Bottom),
            new PointF(baseBounds.Right - baseOffset, baseBounds.Top) ,
            new PointF(baseBounds.X + baseOffset, baseBounds.Top)};


            // Both shadows come before both backgrounds, so the base's shadow never covers the
            // screen's fill. The borders go last.
            if (!onlyBorders)
            {
                drawer.DrawPathShadow(style, path, mainBounds);
                drawer.DrawPolygonShadow(style, basePoints, baseBounds);
                drawer.DrawPathBackground(style, path, mainBounds);
                drawer.DrawPolygonBackground(style, basePoints, baseBounds);
            }
            drawer.DrawPathBorder(style, path, mainBounds);
            drawer.DrawPolygonBorder(style, basePoints, baseBounds);
        }

        public static void DrawTwoCircles(DiagramDrawer drawer,
DrawingParameters param, ItemStyle style, RectangleF bounds, bool background, bool shadow)
        {
            // Both circles share a diameter of three quarters of the shorter side. Example 40x40:
            // d = 30, the first circle at (10,0), the second at (0,10), reaching the bottom edge
            // at 40.
            float diameter = Math.Min(bounds.Width, bounds.Height) / 4 * 3;
            RectangleF cylinderIn = new RectangleF(
                bounds.Right - diameter,
                bounds.Y,
                diameter,
                diameter);
            RectangleF cylinderOut = cylinderIn;
            cylinderOut.X = bounds.Left;
            cylinderOut.Y += diameter / 3;

            // The shadow and background flags are independent of each other, and the borders are
            // always drawn.
            if (shadow)
            {
                drawer.DrawEllipseShadow(style, cylinderIn);
                drawer.DrawEllipseShadow(style, cylinderOut);
            }
            // The top-right circle is finished before the second circle's background is drawn, so
            // the second circle covers the first one's border inside their overlap.
            if (background)
                drawer.DrawEllipseBackground(style, cylinderIn);
            drawer.DrawEllipseBorder(style, cylinderIn);
            if (background)
                drawer.DrawEllipseBackground(style, cylinderOut);
            drawer.DrawEllipseBorder(style, cylinderOut);
        }

        public static void DrawNode(DiagramDrawer drawer,
DrawingParameters param, ItemStyle style, RectangleF bounds, bool onlyBorders, int depth = 15)
        {
            // depth is the size of the box's receding faces, in drawing units. Example 100x60 with
            // depth 15: front (0,15,85,45), top face (0,15)-(85,15)-(100,0)-(15,0), right face
            // (85,15)-(100,0)-(100,45)-(85,60).
            PointF[] outline = GetNodeOutline(bounds, depth);
            PointF[] rightSide = GetNodeRightSide(bounds, depth);
            PointF[] topSide = GetNodeTopSide(bounds, depth);
            RectangleF mainRectangle = new RectangleF(bounds.Left, bounds.Top + depth, bounds.Width - depth, bounds.Height - depth);

            if (!onlyBorders)
            {
                drawer.DrawPolygonShadow(style, outline, bounds);
                // The face fills take integer Rectangles built by truncating bounds, so fractional
                // bounds round toward zero for these two areas only.
                drawer.DrawPolygonBackground(style, rightSide, new Rectangle((int)bounds.Right - depth, (int)bounds.Y, depth, (int)bounds.Height));
                drawer.DrawPolygonBackground(style, topSide, new Rectangle((int)bounds.X, (int)bounds.Y, (int)bounds.Width, depth));
                drawer.DrawRectangleBackground(style, mainRectangle);
            }

            // The inner face edges use the plain border pen through DrawPolygon and DrawRectangle.
            // DrawPolygonBorder strokes the silhouette last so it lies on top.
            drawer.DrawPolygon(style.Border.BorderPen, rightSide);
            drawer.DrawPolygon(style.Border.BorderPen, topSide);
            drawer.DrawRectangle(style.Border.BorderPen, mainRectangle);
            drawer.DrawPolygonBorder(style, outline, bounds);
        }

        /// <summary>
        /// The silhouette of the box is its bounds with the top-left and bottom-right corners cut
        /// by depth. Seven points, the last repeating the first.
        /// </summary>
        public static PointF[] GetNodeOutline(RectangleF bounds, int depth = 15)
        {
            PointF[] outline = new PointF[7]{
            new PointF(bounds.Left, bounds.Y + depth),
            new PointF(bounds.Left + depth, bounds.Y),
            new PointF(bounds.Right, bounds.Y),
            new PointF(bounds.Right, bounds.Bottom - depth),
            new PointF(bounds.Right - depth, bounds.Bottom),
            new PointF(bounds.Left, bounds.Bottom),
            new PointF(bounds.Left, bounds.Y + depth)};

            return outline;
        }

        /// <summary>
        /// The right face runs from the front's top-right corner up to the bounds' top-right corner
        /// and down the right edge. Five points, closed by repetition.
        /// </summary>
        public static PointF[] GetNodeRightSide(RectangleF bounds, int depth = 15)
        {
            PointF[] rightSide = new PointF[5]{
            new PointF(bounds.Right - depth, bounds.Y + depth),
            new PointF(bounds.Right, bounds.Y),
            new PointF(bounds.Right, bounds.Bottom - depth),
            new PointF(bounds.Right - depth, bounds.Bottom),
            new PointF(bounds.Right - depth, bounds.Y + depth)};

            return rightSide;
        }

        /// <summary>
        /// The top face runs from the front's top edge up to the bounds' top edge, offset by depth.
        /// Five points, closed by repetition.
        /// </summary>
        public static PointF[] GetNodeTopSide(RectangleF bounds, int depth = 15)
        {
            PointF[] topSide = new PointF[5]{
            new PointF(bounds.Left, bounds.Y + depth),
            new PointF(bounds.Right - depth, bounds.Y + depth),
            new PointF(bounds.Right, bounds.Y),
            new PointF(bounds.Left + depth, bounds.Y),
            new PointF(bounds.Left, bounds.Y + depth)};

            return topSide;
        }

        public static PointF[] GetParallelogramPoints(RectangleF bounds)
        {
            PointF[] parallelogram = new PointF[4];
            // The top edge is shifted right and the bottom edge shortened by a fifth of the width.
            // Example 50 wide: (0,Bottom),(40,Bottom),(50,Y),(10,Y).
            float diagOffset = bounds.Width / 5;
            parallelogram[0] = new PointF(bounds.X, bounds.Bottom);
            parallelogram[1] = new PointF(bounds.Right - diagOffset, bounds.Bottom);
            parallelogram[2] = new PointF(bounds.Right, bounds.Y);
            parallelogram[3] = new PointF(bounds.X + diagOffset, bounds.Y);

            return parallelogram;
        }

        #endregion

        #region Cylinder

        /// <summary>
        /// The 28 points form groups, and neighbouring groups repeat their shared end point: 0-1 is
        /// the left side, 2-5 and 6-9 are the bottom curve, 10-11 the right side, 12-15 and 16-19
        /// the lower half of the top ellipse from right to left, and 20-23 and 24-27 its upper half
        /// from left to right. With e = H/5 the top ellipse spans Y to Y + 2e.
        /// </summary>
        private static PointF[] GetCylinderPoints(RectangleF bounds)
        {
            PointF[] parts = new PointF[28];

            float ellipseHeight = bounds.Height / 5;
            parts[0] = new PointF(bounds.X, bounds.Y + ellipseHeight);
            parts[1] = new PointF(bounds.X, bounds.Bottom - ellipseHeight);

            parts[2] = new PointF(bounds.X, bounds.Bottom - ellipseHeight);
            parts[3] = new PointF(bounds.X, bounds.Bottom - ellipseHeight / 2);
            parts[4] = new PointF(bounds.X + bounds.Width / 4, bounds.Bottom);
            parts[5] = new PointF(bounds.X + bounds.Width / 2, bounds.Bottom);

            parts[6] = new PointF(bounds.X + bounds.Width / 2, bounds.Bottom);
            parts[7] = new PointF(bounds.Right - bounds.Width / 4, bounds.Bottom);
            parts[8] = new PointF(bounds.Right, bounds.Bottom - ellipseHeight / 2);
            parts[9] = new PointF(bounds.Right, bounds.Bottom - ellipseHeight);

            parts[10] = new PointF(bounds.Right, bounds.Bottom - ellipseHeight);
            parts[11] = new PointF(bounds.Right, bounds.Y + ellipseHeight);

            parts[12] = new PointF(bounds.Right, bounds.Y + ellipseHeight);
            parts[13] = new PointF(bounds.Right, bounds.Y + ellipseHeight * 1.5f);
            parts[14] = new PointF(bounds.Right - bounds.Width / 4, bounds.Y + ellipseHeight * 2);
            parts[15] = new PointF(bounds.X + bounds.Width / 2, bounds.Y + ellipseHeight * 2);

            parts[16] = new PointF(bounds.X + bounds.Width / 2, bounds.Y + ellipseHeight * 2);
            parts[17] = new PointF(bounds.X + bounds.Width / 4, bounds.Y + ellipseHeight * 2);
            parts[18] = new PointF(bounds.X, bounds.Y + ellipseHeight * 1.5f);
            parts[19] = new PointF(bounds.X, bounds.Y + ellipseHeight);

            parts[20] = new PointF(bounds.X, bounds.Y + ellipseHeight);
            parts[21] = new PointF(bounds.X, bounds.Y + ellipseHeight * 0.5f);
            parts[22] = new PointF(bounds.X + bounds.Width / 4, bounds.Y);
            parts[23] = new PointF(bounds.X + bounds.Width / 2, bounds.Y);

            parts[24] = new PointF(bounds.X + bounds.Width / 2, bounds.Y);
            parts[25] = new PointF(bounds.Right - bounds.Width / 4, bounds.Y);
            parts[26] = new PointF(bounds.Right, bounds.Y + ellipseHeight * 0.5f);
            parts[27] = new PointF(bounds.Right, bounds.Y + ellipseHeight);

            return parts;
        }

        /// <summary>
        /// Vertical cylinder: the points come from GetCylinderPoints and are turned into paths by
        /// the shared builder.
        /// </summary>
        public static CylinderPaths GetCylinderPaths(RectangleF bounds)
        {
            PointF[] points = GetCylinderPoints(bounds);
            return GetCylinderPaths(points);
        }

        /// <summary>
        /// The builder works on any array that follows the 28-point layout, which is why both the
        /// vertical and the horizontal point builders can reuse it.
        /// </summary>
        private static CylinderPaths GetCylinderPaths(PointF[] points)
        {
            // The outline path is the body closed along the lower half of the end ellipse, without
            // the ellipse's far half.
            GraphicsPath outlinePath = new GraphicsPath();
            outlinePath.StartFigure();
            outlinePath.AddLine(points[0], points[1]);
            outlinePath.AddBezier(points[2], points[3], points[4], points[5]);
            outlinePath.AddBezier(points[6], points[7], points[8], points[9]);
            outlinePath.AddLine(points[10], points[11]);
            outlinePath.AddBezier(points[12], points[13], points[14], points[15]);
            outlinePath.AddBezier(points[16], points[17], points[18], points[19]);
            outlinePath.CloseFigure();

            // The cylinder path is the full silhouette: the body plus the far half of the end
            // ellipse.
            GraphicsPath cylinderPath = new GraphicsPath();
            cylinderPath.StartFigure();
            cylinderPath.AddLine(points[0], points[1]);
            cylinderPath.AddBezier(points[2], points[3], points[4], points[5]);
            cylinderPath.AddBezier(points[6], points[7], points[8], points[9]);
            cylinderPath.AddLine(points[10], points[11]);
            // The far half is walked backwards, from 27 to 20, so that it continues from the right
            // side's end at point 11 and closes back at point 0.
            cylinderPath.AddBezier(points[27], points[26], points[25], points[24]);
            cylinderPath.AddBezier(points[23], points[22], points[21], points[20]);
            cylinderPath.CloseFigure();

            // The ellipse path is the whole end ellipse, from all four quarter curves 12 through
            // 27.
            GraphicsPath ellipsePath = new GraphicsPath();
            ellipsePath.StartFigure();
            ellipsePath.AddBezier(points[12], points[13], points[14], points[15]);
            ellipsePath.AddBezier(points[16], points[17], points[18], points[19]);
            ellipsePath.AddBezier(points[20], points[21], points[22], points[23]);
            ellipsePath.AddBezier(points[24], points[25], points[26], points[27]);
            ellipsePath.CloseFigure();

            // Points 0 and 11 both lie on the end ellipse's centre line. For the vertical cylinder
            // this is (X, Y + e) to (Right, Y + e); for the horizontal one it is (Right - e, Y) to
            // (Right - e, Bottom).
            Line ellipseRadiusLine = new Line(points[0], points[11]);

            return new CylinderPaths(cylinderPath, outlinePath, ellipsePath, ellipseRadiusLine);
        }

        public static CylinderPaths GetHorizontalCylinderPaths(RectangleF bounds)
        {
            PointF[] points = GetHorizontalCylinderPoints(bounds);
            return GetCylinderPaths(points);
        }

        /// <summary>
        /// Uses the same index layout as GetCylinderPoints, turned on its side. The end ellipse is
        /// at the right, centred on Right - e and spanning Right - 2e to Right. Example W=50: e =
        /// 10, top line from 40 to 10, left cap reaching 0, ellipse from 30 to 50.
        /// </summary>
        private static PointF[] GetHorizontalCylinderPoints(RectangleF bounds)
        {
            PointF[] parts = new PointF[28];

            float ellipseWidth = bounds.Width / 5;
            parts[0] = new PointF(bounds.Right - ellipseWidth, bounds.Y);
            parts[1] = new PointF(bounds.X + ellipseWidth, bounds.Y);

            parts[2] = new PointF(bounds.X + ellipseWidth, bounds.Y);
            parts[3] = new PointF(bounds.X + ellipseWidth / 2, bounds.Y);
            parts[4] = new PointF(bounds.X, bounds.Y + bounds.Height / 4);
            parts[5] = new PointF(bounds.X, bounds.Y + bounds.Height / 2);

            parts[6] = new PointF(bounds.X, bounds.Y + bounds.Height / 2);
            parts[7] = new PointF(bounds.X, bounds.Bottom - bounds.Height / 4);
            parts[8] = new PointF(bounds.X + ellipseWidth / 2, bounds.Bottom);
            parts[9] = new PointF(bounds.X + ellipseWidth, bounds.Bottom);

            parts[10] = new PointF(bounds.X + ellipseWidth, bounds.Bottom);
            parts[11] = new PointF(bounds.Right - ellipseWidth, bounds.Bottom);

            parts[12] = new PointF(bounds.Right - ellipseWidth, bounds.Bottom);
            parts[13] = new PointF(bounds.Right - ellipseWidth * 1.5f, bounds.Bottom);
            parts[14] = new PointF(bounds.Right - ellipseWidth * 2, bounds.Bottom - bounds.Height / 4);
            parts[15] = new PointF(bounds.Right - ellipseWidth * 2, bounds.Y + bounds.Height / 2);

            parts[16] = new PointF(bounds.Right - ellipseWidth * 2, bounds.Y + bounds.Height / 2);
            parts[17] = new PointF(bounds.Right - ellipseWidth * 2, bounds.Y + bounds.Height / 4);
            parts[18] = new PointF(bounds.Right - ellipseWidth * 1.5f, bounds.Y);
            parts[19] = new PointF(bounds.Right - ellipseWidth, bounds.Y);

            parts[20] = new PointF(bounds.Right - ellipseWidth, bounds.Y);
            parts[21] = new PointF(bounds.Right - ellipseWidth * 0.5f, bounds.Y);
            parts[22] = new PointF(bounds.Right, bounds.Y + bounds.Height / 4);
            parts[23] = new PointF(bounds.Right, bounds.Y + bounds.Height / 2);

            parts[24] = new PointF(bounds.Right, bounds.Y + bounds.Height / 2);
            parts[25] = new PointF(bounds.Right, bounds.Bottom - bounds.Height / 4);
            parts[26] = new PointF(bounds.Right - ellipseWidth * 0.5f, bounds.Bottom);
            parts[27] = new PointF(bounds.Right - ellipseWidth, bounds.Bottom);

            return parts;
        }

        public static void DrawHorizontalCylinder(DiagramDrawer drawer,
             DrawingParameters param, ItemStyle style, RectangleF bounds, bool onlyBorders)
        {
            CylinderPaths p = GetHorizontalCylinderPaths(bounds);
            if (!onlyBorders)
            {
                // The shadow follows the outline path. The body fill comes next, then the end
                // ellipse's fill on top, then both borders.
                drawer.DrawPathShadow(style, p.OutlinePath, bounds);
                drawer.DrawPathBackground(style, p.CylinderPath, bounds);
                drawer.DrawPathBackground(style, p.EllipsePath, bounds);
            }
            drawer.DrawPathBorder(style, p.CylinderPath, bounds);
            drawer.DrawPathBorder(style, p.EllipsePath, bounds);
        }

        public static void DrawStrikeoutCylinder(DiagramDrawer drawer,
           DrawingParameters param, ItemStyle style, RectangleF bounds, bool onlyBorders)
        {
            CylinderPaths p = GetHorizontalCylinderPaths(bounds);
            if (!onlyBorders)
            {
                drawer.DrawPathShadow(style, p.OutlinePath, bounds);
                drawer.DrawPathBackground(style, p.CylinderPath, bounds);
                drawer.DrawPathBackground(style, p.EllipsePath, bounds);
            }
            drawer.DrawPathBorder(style, p.CylinderPath, bounds);
            drawer.DrawPathBorder(style, p.EllipsePath, bounds);
            // Same passes as DrawHorizontalCylinder, plus an inner line along the end ellipse's
            // vertical axis through its centre.
            drawer.DrawInnerLine(style, p.EllipseRadiusLine.StartPoint, p.EllipseRadiusLine.EndPoint);
        }
        #endregion

        public static GraphicsPath GetDropPath(RectangleF bounds)
        {
            // The drop is fitted into a 1:2 rectangle from GetBoundsWithinBounds. Example: a 20x40
            // drop rectangle gives topHeight 10 and bottomHeight 20.
            RectangleF dropBounds = DrawingUtils.GetBoundsWithinBounds(new SizeF(1, 2), bounds, true);
            GraphicsPath path = new GraphicsPath();
            float topHeight = dropBounds.Height / 4;
            float bottomHeight = dropBounds.Height / 2;
            float halfWidth = dropBounds.Width / 2;
            float width = 0;
            // The arc uses the upper half of the drop rectangle as its ellipse box. Starting at 0
            // and sweeping -180 runs counter-clockwise over the top, from the right middle to the
            // left middle, forming the round cap.
            path.AddArc(new RectangleF(dropBounds.X, dropBounds.Y, dropBounds.Width, dropBounds.Height / 2), 0, -180);
            // Because width is 0, the first control point sits straight below the left edge. The
            // curve then bends in to the tip at the bottom centre, for example (10,40) in the
            // 20x40 case.
            path.AddBezier(new PointF(dropBounds.X, dropBounds.Y + topHeight), new PointF(dropBounds.X + width, dropBounds.Bottom - bottomHeight), new PointF(dropBounds.X + halfWidth, dropBounds.Y + topHeight), new PointF(dropBounds.X + halfWidth, dropBounds.Bottom));
            // This curve mirrors the previous one from the tip back up to the right end of the
            // arc, so the path ends where the arc began.
            path.AddBezier(new PointF(dropBounds.X + halfWidth, dropBounds.Bottom), new PointF(dropBounds.X + halfWidth, dropBounds.Y + topHeight), new PointF(dropBounds.Right - width, dropBounds.Bottom - bottomHeight), new PointF(dropBounds.Right, dropBounds.Y + topHeight));
            return path;
        }

        private static GraphicsPath GetBracePath(RectangleF bounds)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddBezier(new PointF(bounds.X, bounds.Y + bounds.Height), new PointF(bounds.X, bounds.Bottom), new PointF(bounds.X + bounds.Width, bounds.Y + bounds.Height), new PointF(bounds.X + bounds.Width, bounds.Bottom));
            path.AddBezier(new PointF(bounds.X + bounds.Width, bounds.Bottom), new PointF(bounds.X + bounds.Width, bounds.Y + bounds.Height), new PointF(bounds.Right, bounds.Bottom), new PointF(bounds.Right, bounds.Y + bounds.Height));

            return path;
        }

        public static void DrawDrop(DiagramDrawer drawer,
            DrawingParameters param, ItemStyle style, RectangleF bounds, bool onlyBorders)
        {
            // The path comes from GetDropPath, but the passes are given the caller's full bounds.
            GraphicsPath path = GetDropPath(bounds);

            if (!onlyBorders)
            {
                drawer.DrawPathShadow(style, path, bounds);
                drawer.DrawPathBackground(style, path, bounds);
            }
            drawer.DrawPathBorder(style, path, bounds);
        }

        public static void DrawNetworkIcon(DiagramDrawer drawer,
    DrawingParameters param, ItemStyle style, RectangleF bounds, bool onlyBorders)
        {
            // pointRadius is a sixth of the shorter side, for example 5 for 60x30 bounds. The same
            // amount is taken off bounds to test whether the icon has room.
            float pointRadius = Math.Min(bounds.Width, bounds.Height) / 6;
            RectangleF mainBounds = DrawingUtils.InflateRectangle(bounds, -pointRadius);

            // If the bounds leave no positive area after that inset, nothing is drawn, not even
            // the border.
            if (mainBounds.Width > 0 && mainBounds.Height > 0)
            {
                PointF[] points = GetParallelogramPoints(bounds);

                if (!onlyBorders)
                {
                    drawer.DrawPolygonShadow(style, points, bounds);
                    drawer.DrawPolygonBackground(style, points, bounds);
                }
                drawer.DrawPolygonBorder(style, points, bounds);

                // A dot in the border colour is drawn at each of the parallelogram's four corners,
                // with pointRadius passed to FillCircle.
                foreach (PointF p in points)
                    drawer.FillCircle(new SolidBrush(style.Border.BorderColor), p, pointRadius);
            }
        }

        /// <summary>
        /// Each stored point is a fraction of the bounds, so x = p.X * Width + X and y = p.Y *
        /// Height + Y. The type array gives the curve structure.
        /// </summary>
        public static GraphicsPath GetCloudPath(RectangleF bounds)
        {
            List<PointF> cloud = new List<PointF>(cloudPoints.Length);
            foreach (PointF p in cloudPoints)
                cloud.Add(new PointF(p.X * bounds.Width + bounds.X, p.Y * bounds.Height + bounds.Y));
            return new GraphicsPath(cloud.ToArray(), cloudTypes);
        }

        /// <summary>
        /// The table holds 40 entries: one Start and 39 Bezier3, which make 13 cubic segments of
        /// three points each. It must stay the same length as cloudPoints, because GraphicsPath
        /// pairs points and types by index.
        /// </summary>
        private static byte[] cloudTypes =
            { (byte)PathPointType.Start, (byte)PathPointType.Bezier3, (byte)PathPointType.Bezier3, (byte)PathPointType.Bezier3,
            (byte)PathPointType.Bezier3, (byte)PathPointType.Bezier3, (byte)PathPointType.Bezier3, (byte)PathPointType.Bezier3,
            (byte)PathPointType.Bezier3, (byte)PathPointType.Bezier3, (byte)PathPointType.Bezier3, (byte)PathPointType.Bezier3,
            (byte)PathPointType.Bezier3, (byte)PathPointType.Bezier3, (byte)PathPointType.Bezier3, (byte)PathPointType.Bezier3,
            (byte)PathPointType.Bezier3, (byte)PathPointType.Bezier3, (byte)PathPointType.Bezier3, (byte)PathPointType.Bezier3,
            (byte)PathPointType.Bezier3, (byte)PathPointType.Bezier3, (byte)PathPointType.Bezier3, (byte)PathPointType.Bezier3,
            (byte)PathPointType.Bezier3, (byte)PathPointType.Bezier3, (byte)PathPointType.Bezier3, (byte)PathPointType.Bezier3,
            (byte)PathPointType.Bezier3, (byte)PathPointType.Bezier3, (byte)PathPointType.Bezier3, (byte)PathPointType.Bezier3,
            (byte)PathPointType.Bezier3, (byte)PathPointType.Bezier3, (byte)PathPointType.Bezier3, (byte)PathPointType.Bezier3,
            (byte)PathPointType.Bezier3, (byte)PathPointType.Bezier3, (byte)PathPointType.Bezier3, (byte)PathPointType.Bezier3 };

        /// <summary>
        /// There are 40 points in a unit square, with x and y from 0 to 1. The last point equals
        /// the first, so the outline ends where it started.
        /// </summary>
        private static PointF[] cloudPoints =
            { new PointF(0.218f, 0.136f), new PointF(0.231f, 0.136f), new PointF(0.243f, 0.138f), new PointF(0.255f, 0.14f),
            new PointF(0.303f, 0.055f), new PointF(0.383f, 0), new PointF(0.473f, 0), new PointF(0.572f, 0), new PointF(0.658f, 0.067f), new PointF(0.704f, 0.166f),
            new PointF(0.869f, 0.176f), new PointF(1, 0.304f), new PointF(1, 0.461f), new PointF(1, 0.558f), new PointF(0.95f, 0.644f), new PointF(0.873f, 0.698f),
            new PointF(0.873f, 0.699f), new PointF(0.873f, 0.7f), new PointF(0.873f, 0.702f), new PointF(0.873f, 0.865f), new PointF(0.766f, 0.998f),
            new PointF(0.634f, 0.998f), new PointF(0.589f, 0.998f), new PointF(0.547f, 0.982f), new PointF(0.511f, 0.956f), new PointF(0.476f, 0.984f),
            new PointF(0.435f, 1), new PointF(0.391f, 1), new PointF(0.27f, 1), new PointF(0.173f, 0.879f), new PointF(0.173f, 0.73f),
            new PointF(0.173f, 0.71f), new PointF(0.174f, 0.69f), new PointF(0.178f, 0.671f), new PointF(0.077f, 0.648f), new PointF(0, 0.538f),
            new PointF(0, 0.406f), new PointF(0, 0.257f), new PointF(0.098f, 0.136f), new PointF(0.218f, 0.136f)
            };

        public static void DrawQuestionMarkIcon(DiagramDrawer drawer,
            DrawingParameters param, ItemStyle style, RectangleF bounds, bool onlyBorders)
        {
            // The rounding size is half the shorter side, truncated to an int.
            int rad = (int)(Math.Min(bounds.Width, bounds.Height) / 2);
            GraphicsPath path = DrawingUtils.GetRoundRectPath(bounds, rad);

            if (!onlyBorders)
            {
                drawer.DrawPathShadow(style, path, bounds);
                drawer.DrawPathBackground(style, path, bounds);
            }
            drawer.DrawPathBorder(style, path, bounds);

            // The brush is created per call and disposed by the using block after both marks are
            // filled.
            using (SolidBrush b = new SolidBrush(style.Border.BorderColor))
            {
                // The marks are sized by a tenth of the width. Example 40x40: size 4, a bar from y
                // 4 to 24 centred at x 18..22, and a square from y 28 to 32.
                float size = bounds.Width / 10;
                float x = bounds.X + bounds.Width / 2 - size / 2;
                drawer.FillRectangle(b, new RectangleF(x, bounds.Y + size, size, bounds.Height - size * 5));
                drawer.FillRectangle(b, new RectangleF(x, bounds.Bottom - size * 3, size, size));
            }
        }

        public static void DrawCommunicationIcon(DiagramDrawer drawer,
            DrawingParameters param, ItemStyle style, RectangleF bounds)
        {
            // Everything is placed inside a 2:1 rectangle from GetBoundsWithinBounds. If that
            // rectangle is (0,0,60,30), the dashed line runs along y 15 and each angle bracket is
            // 20 wide.
            RectangleF drawBounds = DrawingUtils.GetBoundsWithinBounds(new SizeF(2, 1), bounds, true);
            float heightCenter = drawBounds.Y + drawBounds.Height / 2;
            float width = drawBounds.Width / 3;

            using (Pen p = new Pen(style.Border.BorderColor, style.Border.BorderWidth))
            {
                // GDI+ reads DashPattern in multiples of the pen width, so the pattern gives
                // dashes 4 widths long with gaps 2 widths long.
                p.DashStyle = DashStyle.Custom;
                p.DashPattern = new float[] { 4.0F, 2.0F };
                drawer.DrawLine(p, drawBounds.X, heightCenter, drawBounds.Right, heightCenter);
            }

            // An open '<' from the top to the left middle to the bottom, at the left end of the
            // dashed line. The next call draws the matching '>' at the right end.
            drawer.DrawLines(style, new List<PointF>() {
                new PointF(drawBounds.X + width, drawBounds.Y),
                new PointF(drawBounds.X, heightCenter),
                new PointF(drawBounds.X + width, drawBounds.Bottom)});

            drawer.DrawLines(style, new List<PointF>() {
                new PointF(drawBounds.Right - width, drawBounds.Y),
                new PointF(drawBounds.Right, heightCenter),
                new PointF(drawBounds.Right - width, drawBounds.Bottom)});
        }

        public static void DrawGapIcon(DiagramDrawer drawer,
            DrawingParameters param, ItemStyle style, RectangleF bounds)
        {
            RectangleF squareBounds = DrawingUtils.GetSquareBounds(bounds);
            // If the square leaves less than a quarter of the width free at the sides, the circle
            // is shrunk by the shortfall, using InflateRectangle with that negative amount.
            if (bounds.Width - squareBounds.Width < bounds.Width / 4)
            {
                float offset = bounds.Width / 4 - (bounds.Width - squareBounds.Width);
                squareBounds = DrawingUtils.InflateRectangle(squareBounds, -offset);
            }
            drawer.DrawEllipseBorder(style, squareBounds);
            // The two lines sit at two fifths and three fifths of the height and cross the full
            // width, through the circle.
            float heightSegment = bounds.Y + bounds.Height / 5 * 2;
            float heightSegment2 = bounds.Y + bounds.Height / 5 * 3;

            drawer.DrawLine(style, new PointF(bounds.X, heightSegment), new PointF(bounds.Right, heightSegment));
            drawer.DrawLine(style, new PointF(bounds.X, heightSegment2), new PointF(bounds.Right, heightSegment2));
        }

        public static void DrawPlateauIcon(DiagramDrawer drawer,
            DrawingParameters param, ItemStyle style, RectangleF bounds)
        {
            using (SolidBrush b = new SolidBrush(style.Border.BorderColor))
            {
                // Three bars, each three fifths of the width and a fifth of the height, stepping
                // left as they go down. Example 50x50: bars 30 by 10 at (20,0), (10,20) and
                // (0,40).
                float offset = bounds.Width / 5;
                float heightSegment = bounds.Height / 5;
                float widthSegment = bounds.Width - offset * 2;
                drawer.FillRectangle(b, new RectangleF(bounds.X + offset * 2, bounds.Y, widthSegment, heightSegment));
                drawer.FillRectangle(b, new RectangleF(bounds.X + offset, bounds.Y + heightSegment * 2, widthSegment, heightSegment));
                drawer.FillRectangle(b, new RectangleF(bounds.X, bounds.Y + heightSegment * 4, widthSegment, heightSegment));
            }
        }

        public static void DrawRakeSymbol(DiagramDrawer drawer,
            DrawingParameters param, ItemStyle style, RectangleF bounds)
        {
            float middleX = bounds.X + bounds.Width / 2;
            float middleY = bounds.Y + bounds.Height / 2;
            // An open polyline shaped like an upside-down U: from the bottom-left corner up to
            // mid-height, across, and down to the bottom-right corner.
            PointF[] points = new PointF[] { new PointF(bounds.X, bounds.Bottom), new PointF(bounds.X, middleY), new PointF(bounds.Right, middleY), new PointF(bounds.Right, bounds.Bottom) };
            drawer.DrawLines(style, points);
            // The centre line runs the full height, crossing the U's top bar.
            drawer.DrawLine(style, new PointF(middleX, bounds.Y), new PointF(middleX, bounds.Bottom));
        }
    }
}
