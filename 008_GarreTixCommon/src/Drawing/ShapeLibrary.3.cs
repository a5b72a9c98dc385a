using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Geometry;

namespace GarreTix.Common.Drawing
{
    public static partial class ShapeLibrary
    {
        /// <summary>
        /// Returns the path for a flowchart display object (pointed left side, rounded right)
        /// </summary>
        public static GraphicsPath GetFlowchartDisplayShape(RectangleF rect)
        {
            // The right end is rounded with arcs whose size is the shorter side, so a wide
            // rectangle gets a semicircular right end and a tall one gets quarter arcs joined by a
            // straight right edge. For a 200 x 80 rectangle, arcSize is 80, bevelsize is 20 and
            // the left point sits at Y + 40.
            float arcSize = Math.Min(rect.Width, rect.Height);

            float bevelsize = rect.Height / 4;
            float middleY = rect.Y + rect.Height / 2;
            GraphicsPath graphics = new GraphicsPath();

            // A zero or negative arcSize skips the arc, because GDI+ rejects an arc rectangle with
            // no width or height. The straight lines are still added, so the path falls back to a
            // pointed shape with a square right end.
            if (arcSize > 0)
            {
                // GDI+ measures angles clockwise from the positive x axis because y grows
                // downwards, so 0 to 90 sweeps from the middle of the right edge down to the
                // bottom.
                graphics.AddArc(new RectangleF(rect.Right - arcSize, rect.Bottom - arcSize, arcSize, arcSize), 0, 90);
            }

            // The start x is truncated to a whole number while the matching top line uses the
            // unrounded half, so with a fractional half arcSize the two ends differ by less than
            // one unit.
            graphics.AddLine(new PointF(rect.Right - (int)(arcSize / 2), rect.Bottom), new PointF(rect.Left + bevelsize, rect.Bottom));
            graphics.AddLine(new PointF(rect.Left + bevelsize, rect.Bottom), new PointF(rect.Left, middleY));
            graphics.AddLine(new PointF(rect.Left, middleY), new PointF(rect.Left + bevelsize, rect.Y));
            // This top line ends where the top arc begins, so the arc joins it without an extra
            // connecting segment.
            graphics.AddLine(new PointF(rect.Left + bevelsize, rect.Top), new PointF(rect.Right - arcSize / 2, rect.Top));

            if (arcSize > 0)
            {
                // Starting at 270 degrees, the arc runs from the top centre of its square to its
                // right-middle point.
                graphics.AddArc(new RectangleF(rect.Right - arcSize, rect.Top, arcSize, arcSize), 270, 90);
            }
            // The right edge is vertical only while Height exceeds Width; otherwise both ends are
            // at the same point and the segment has zero length.
            graphics.AddLine(new PointF(rect.Right, rect.Top + arcSize / 2), new PointF(rect.Right, rect.Bottom - arcSize / 2));
            graphics.CloseFigure();

            return graphics;
        }

        /// <summary>
        /// Gets the shape of an hourglass
        /// </summary>
        /// <param name="drawingBounds">Clipping bounds for shape</param>
        /// <returns>Graphics path describing the shape</returns>
        public static GraphicsPath GetHourglassShape(RectangleF drawingBounds)
        {
            // The two diagonals cross, so the closed figure is two triangles that meet at the
            // centre of the bounds, one on the top edge and one on the bottom edge.
            GraphicsPath graphicsPath = new GraphicsPath();
            graphicsPath.StartFigure();
            // The order is top-left, bottom-right, bottom-left, top-right. Swapping any two of
            // these would turn the crossed outline into a plain rectangle or a bow tie on its
            // side.
            graphicsPath.AddLine(drawingBounds.X, drawingBounds.Y, drawingBounds.Right, drawingBounds.Bottom);
            graphicsPath.AddLine(drawingBounds.Right, drawingBounds.Bottom, drawingBounds.X, drawingBounds.Bottom);
            graphicsPath.AddLine(drawingBounds.X, drawingBounds.Bottom, drawingBounds.Right, drawingBounds.Y);
            graphicsPath.AddLine(drawingBounds.Right, drawingBounds.Y, drawingBounds.X, drawingBounds.Y);
            graphicsPath.CloseFigure();
            return graphicsPath;
        }

        /// <summary>
        /// These are the same corner order as GetHourglassShape, with the first point repeated at
        /// the end so a polyline draw closes the outline.
        /// </summary>
        public static PointF[] GetHourglassPoints(RectangleF drawingBounds)
        {
            return new PointF[] {
                new PointF(drawingBounds.X, drawingBounds.Y),
                new PointF(drawingBounds.Right, drawingBounds.Bottom),
                new PointF(drawingBounds.X, drawingBounds.Bottom),
                new PointF(drawingBounds.Right, drawingBounds.Y),
                new PointF(drawingBounds.X, drawingBounds.Y)
            };
        }

        /// <summary>
        /// Get the shape that defines a document part element
        /// </summary>
        /// <param name="bounds">Clipping bounds for element</param>
        /// <returns>Graphics path describing the shape</returns>
        public static GraphicsPath GetDocumentPartShape(RectangleF bounds)
        {
            // The wavy bottom edge is based on one fifth of the height. For a height of 100, bevel
            // is 20, the straight sides end at Bottom - 10 and the curve control points sit at
            // Bottom + 20 and Bottom - 40.
            float bevel = bounds.Height / 5;
            GraphicsPath graphicsPath = new GraphicsPath();
            graphicsPath.StartFigure();
            graphicsPath.AddLine(bounds.X, bounds.Y, bounds.X, bounds.Bottom - bevel / 2);
            // Because the first control point is below the bottom and the second is well above it,
            // the curve dips near the left and rises near the right. Part of the curve can pass
            // slightly below bounds.Bottom.
            graphicsPath.AddBezier(bounds.X, bounds.Bottom - bevel / 2,
                bounds.X + bounds.Width / 2, bounds.Bottom + bevel,
                bounds.X + bounds.Width / 2, bounds.Bottom - bevel * 2,
                bounds.Right, bounds.Bottom - bevel / 2);
            // The top edge is not added explicitly; CloseFigure draws it back to the start point.
            graphicsPath.AddLine(bounds.Right, bounds.Bottom - bevel / 2, bounds.Right, bounds.Y);
            graphicsPath.CloseFigure();
            return graphicsPath;
        }

        /// <summary>
        /// Gets the points to draw a pentagon shape that has the bottom corner sticking out
        /// </summary>
        /// <param name="bounds">Clipping bounds for element</param>
        /// <param name="size">The height of the corner sticking out. Uses half the width of the <paramref name="bounds" /> if not set</param>
        /// <returns>The points defining the pentagon</returns>
        public static PointF[] GetPentagonDown(RectangleF bounds, float? size = null)
        {
            // Without a size, the point is half the width tall whatever the height is. For a 40 x
            // 100 bounds it is 20 tall; for a 100 x 40 bounds it is 50, which puts the side
            // corners above the top edge.
            float pentagonSize = size ?? (bounds.Width / 2);
            return new PointF[] {
                new PointF(bounds.X, bounds.Y),
                new PointF(bounds.Right, bounds.Y),
                new PointF(bounds.Right, bounds.Bottom - pentagonSize),
                new PointF(bounds.X + bounds.Width / 2, bounds.Bottom),
                new PointF(bounds.X, bounds.Bottom - pentagonSize),
                new PointF(bounds.X, bounds.Y)
            };
        }

        /// <summary>
        /// Gets the points to draw a pentagon shape that has the top corner sticking out
        /// </summary>
        /// <param name="bounds">Clipping bounds for element</param>
        /// <param name="size">The height of the corner sticking out. Uses half the width of the <paramref name="bounds" /> if not set</param>
        /// <returns>The points defining the pentagon</returns>
        public static PointF[] GetPentagonUp(RectangleF bounds, float? size = null)
        {
            // The default is half the width, as for GetPentagonDown. A size larger than the height
            // puts the side corners below bounds.Bottom.
            float pentagonSize = size ?? (bounds.Width / 2);
            return new PointF[] {
                new PointF(bounds.X, bounds.Y+pentagonSize),
                new PointF(bounds.X + bounds.Width / 2, bounds.Y),
                new PointF(bounds.Right, bounds.Y+pentagonSize),
                new PointF(bounds.Right, bounds.Bottom),
                new PointF(bounds.X, bounds.Bottom),
                new PointF(bounds.X, bounds.Y+pentagonSize)
            };
        }

        /// <summary>
        /// Gets the points to draw a pentagon shape that has the bottom corner indented (like the infinity bookmarking symbol)
        /// </summary>
        /// <param name="bounds">Clipping bounds for element</param>
        /// <param name="size">The height of the corner moved into the symbol. Uses half the width of the <paramref name="bounds" /> if not set</param>
        /// <returns>The points defining the pentagon</returns>
        public static PointF[] GetTopBookmark(RectangleF bounds, float? size = null)
        {
            // The notch is cut upwards from the bottom edge by this amount. With the default and a
            // square of side 60, its tip is 30 above the bottom.
            float bookmarkSize = size ?? (bounds.Width / 2);
            return new PointF[] {
                new PointF(bounds.X, bounds.Y),
                new PointF(bounds.Right, bounds.Y),
                new PointF(bounds.Right, bounds.Bottom),
                new PointF(bounds.X + bounds.Width / 2, bounds.Bottom - bookmarkSize),
                new PointF(bounds.X, bounds.Bottom),
                new PointF(bounds.X, bounds.Y)
            };
        }

        /// <summary>
        /// Gets the points to draw a pentagon shape that has the top corner indented
        /// </summary>
        /// <param name="bounds">Clipping bounds for element</param>
        /// <param name="size">The height of the corner moved into the symbol. Uses half the width of the <paramref name="bounds" /> if not set</param>
        /// <returns>The points defining the pentagon</returns>
        public static PointF[] GetBottomBookmark(RectangleF bounds, float? size = null)
        {
            // The last point is (X, Y + bookmarkSize), not (X, Y), so a polyline draw of these
            // points leaves the left side open above that point. It is closed only when the points
            // are used as a polygon.
            float bookmarkSize = size ?? (bounds.Width / 2);
            return new PointF[] {
                new PointF(bounds.X, bounds.Y),
                new PointF(bounds.X + bounds.Width / 2, bounds.Y + bookmarkSize),
                new PointF(bounds.Right, bounds.Y),
                new PointF(bounds.Right, bounds.Bottom),
                new PointF(bounds.X, bounds.Bottom),
                new PointF(bounds.X, bounds.Y + bookmarkSize)
            };
        }

        /// <summary>
        /// Gets the points to draw a pentagon shape that has the left corner sticking out
        /// </summary>
        /// <param name="bounds">Clipping bounds for element</param>
        /// <param name="size">The width of the corner sticking out. Uses half the width of the <paramref name="bounds" /> if not set</param>
        /// <returns>The points defining the pentagon</returns>
        public static PointF[] GetPentagonLeft(RectangleF bounds, float? size = null)
        {
            // Here size is measured horizontally from the left edge. The default, half the width,
            // gives a point that reaches the centre for any height.
            float pentagonSize = size ?? (bounds.Width / 2);
            return new PointF[] {
                new PointF(bounds.Right, bounds.Y),
                new PointF(bounds.Right, bounds.Bottom),
                new PointF(bounds.X+pentagonSize, bounds.Bottom),
                new PointF(bounds.X, bounds.Y + bounds.Height / 2),
                new PointF(bounds.X+pentagonSize, bounds.Y),
                new PointF(bounds.Right, bounds.Y)
            };
        }

        /// <summary>
        /// Gets the points to draw a pentagon shape that has the right corner sticking out
        /// </summary>
        /// <param name="bounds">Clipping bounds for element</param>
        /// <param name="size">The width of the corner sticking out. Uses half the width of the <paramref name="bounds" /> if not set</param>
        /// <returns>The points defining the pentagon</returns>
        public static PointF[] GetPentagonRight(RectangleF bounds, float? size = null)
        {
            // The tip is inset from the right edge by this amount, so the square part keeps Width
            // - pentagonSize. A size greater than the width puts the inner corners left of
            // bounds.X.
            float pentagonSize = size ?? (bounds.Width / 2);
            return new PointF[] {
                new PointF(bounds.X, bounds.Y),
                new PointF(bounds.Right-pentagonSize, bounds.Y),
                new PointF(bounds.Right, bounds.Y + bounds.Height / 2),
                new PointF(bounds.Right-pentagonSize, bounds.Bottom),
                new PointF(bounds.X, bounds.Bottom),
                new PointF(bounds.X, bounds.Y)
            };
        }

        /// <summary>
        /// The stored cloud coordinates are scaled by Width and Height and then offset by the
        /// top-left corner, so they describe the cloud within a rectangle of size 1. A point (0.5,
        /// 0.25) in bounds (10, 20, 200, 100) becomes (110, 45).
        /// </summary>
        public static GraphicsPath GetCloudPath(RectangleF bounds)
        {
            List<PointF> points = new List<PointF>(cloudPoints.Length);
            foreach (PointF point in cloudPoints)
                points.Add(new PointF(point.X * bounds.Width + bounds.X, point.Y * bounds.Height + bounds.Y));
            // The GraphicsPath constructor pairs each point with the entry at the same index in
            // cloudTypes. The two arrays must stay the same length and in the same order.
            return new GraphicsPath(points.ToArray(), cloudTypes);
        }

        /// <summary>
        /// Parallelogram figure
        /// </summary>
        /// <param name="bounds">Clipping bounds for element</param>
        /// <returns>The points defining the parallelogram</returns>
        public static PointF[] GetParallelogramPoints(RectangleF bounds)
        {
            PointF[] points = new PointF[5];
            // The slant takes one fifth of the width on each side. For a width of 100, the bottom
            // runs from X to X + 80 and the top from X + 20 to Right.
            float horizontalBevelOffset = bounds.Width / 5;
            points[0] = new PointF(bounds.X, bounds.Bottom);
            points[1] = new PointF(bounds.Right - horizontalBevelOffset, bounds.Bottom);
            points[2] = new PointF(bounds.Right, bounds.Y);
            points[3] = new PointF(bounds.X + horizontalBevelOffset, bounds.Y);
            // The first point is repeated so a polyline draw closes the figure.
            points[4] = new PointF(bounds.X, bounds.Bottom);

            return points;
        }

        /// <summary>
        /// Gets the points for a cylinder oriented vertically
        /// </summary>
        /// <param name="bounds">Clipping bounds for element</param>
        /// <returns>Points describing the shape</returns>
        private static PointF[] GetCylinderPoints(RectangleF bounds)
        {
            // The 28 points are grouped for GetCylinderPaths: 0-1 is the left line, 2-5 and 6-9
            // are the bottom curve, 10-11 is the right line, 12-19 is the front half of the top
            // ellipse and 20-27 is its back half. Each segment repeats the end of the previous one
            // because AddLine and AddBezier take their own start points, so the indices must stay
            // in step with GetCylinderPaths.
            PointF[] points = new PointF[28];
            // The top ellipse is two fifths of the height deep. For a height of 100, bevel is 20,
            // the ellipse spans Y to Y + 40, and the sides run from Y + 20 to Bottom - 20.
            float bevel = bounds.Height / 5;
            points[0] = new PointF(bounds.X, bounds.Y + bevel);
            points[1] = new PointF(bounds.X, bounds.Bottom - bevel);
            points[2] = new PointF(bounds.X, bounds.Bottom - bevel);
            points[3] = new PointF(bounds.X, bounds.Bottom - bevel / 2);
            points[4] = new PointF(bounds.X + bounds.Width / 4, bounds.Bottom);
            points[5] = new PointF(bounds.X + bounds.Width / 2, bounds.Bottom);

            points[6] = new PointF(bounds.X + bounds.Width / 2, bounds.Bottom);
            points[7] = new PointF(bounds.Right - bounds.Width / 4, bounds.Bottom);
            points[8] = new PointF(bounds.Right, bounds.Bottom - bevel / 2);
            points[9] = new PointF(bounds.Right, bounds.Bottom - bevel);
            points[10] = new PointF(bounds.Right, bounds.Bottom - bevel);
            points[11] = new PointF(bounds.Right, bounds.Y + bevel);

            points[12] = new PointF(bounds.Right, bounds.Y + bevel);
            // Control points at one and a half and two bevels bend the front half of the top
            // ellipse downwards to Y + 2 * bevel at the centre.
            points[13] = new PointF(bounds.Right, bounds.Y + bevel * 1.5f);
            points[14] = new PointF(bounds.Right - bounds.Width / 4, bounds.Y + bevel * 2);
            points[15] = new PointF(bounds.X + bounds.Width / 2, bounds.Y + bevel * 2);

            points[16] = new PointF(bounds.X + bounds.Width / 2, bounds.Y + bevel * 2);
            points[17] = new PointF(bounds.X + bounds.Width / 4, bounds.Y + bevel * 2);
            points[18] = new PointF(bounds.X, bounds.Y + bevel * 1.5f);
            points[19] = new PointF(bounds.X, bounds.Y + bevel);

            points[20] = new PointF(bounds.X, bounds.Y + bevel);
            // The back half mirrors the front half upwards, reaching bounds.Y at the centre.
            points[21] = new PointF(bounds.X, bounds.Y + bevel * .5f);
            points[22] = new PointF(bounds.X + bounds.Width / 4, bounds.Y);
            points[23] = new PointF(bounds.X + bounds.Width / 2, bounds.Y);

            points[24] = new PointF(bounds.X + bounds.Width / 2, bounds.Y);
            points[25] = new PointF(bounds.Right - bounds.Width / 4, bounds.Y);
            points[26] = new PointF(bounds.Right, bounds.Y + bevel * .5f);
            points[27] = new PointF(bounds.Right, bounds.Y + bevel);
            return points;
        }

        /// <summary>
        /// The returned paths follow the layout described for GetCylinderPaths. The horizontal
        /// version uses the same index layout, so both go through the same builder.
        /// </summary>
        public static CylinderPaths GetCylinderPaths(RectangleF bounds)
        {
            return GetCylinderPaths(GetCylinderPoints(bounds));
        }

        private static CylinderPaths GetCylinderPaths(PointF[] points)
        {
            // cap is the body outline followed by the front half of the top ellipse, so it covers
            // the sides, the bottom curve and the lower arc of the top.
            GraphicsPath cap = new GraphicsPath();
            cap.StartFigure();
            cap.AddLine(points[0], points[1]); //left
            cap.AddBezier(points[2], points[3], points[4], points[5]);
            cap.AddBezier(points[6], points[7], points[8], points[9]);
            cap.AddLine(points[10], points[11]); //right
            cap.AddBezier(points[12], points[13], points[14], points[15]);
            cap.AddBezier(points[16], points[17], points[18], points[19]);
            cap.CloseFigure();

            GraphicsPath cross = new GraphicsPath();
            cross.StartFigure();
            cross.AddLine(points[0], points[1]); //left
            cross.AddBezier(points[2], points[3], points[4], points[5]);
            cross.AddBezier(points[6], points[7], points[8], points[9]);
            cross.AddLine(points[10], points[11]); //right
            // The back half is traversed from 27 down to 20 because the figure arrives at the
            // right side (point 11) and must continue right to left to reach point 20 at the left.
            // In forward order the outline would cut back across itself.
            cross.AddBezier(points[27], points[26], points[25], points[24]);
            cross.AddBezier(points[23], points[22], points[21], points[20]);
            cross.CloseFigure();

            // This figure is the full top ellipse, made of the front half 12-19 and the back half
            // 20-27, which meet at points 19 and 20 and at 27 and 12.
            GraphicsPath bottom = new GraphicsPath();
            bottom.StartFigure();
            bottom.AddBezier(points[12], points[13], points[14], points[15]);
            bottom.AddBezier(points[16], points[17], points[18], points[19]);
            bottom.AddBezier(points[20], points[21], points[22], points[23]);
            bottom.AddBezier(points[24], points[25], points[26], points[27]);
            bottom.CloseFigure();

            // The Line passes from point 0 to point 11, which for a vertical cylinder is the left
            // and right ends of the ellipse's middle line.
            return new CylinderPaths(cross, cap, bottom, new Line(points[0], points[11]));
        }

        /// <summary>
        /// Gets the path for a cylinder oriented horizontally
        /// </summary>
        /// <param name="bounds">Clipping bounds for element</param>
        /// <returns>Graphics path describing the shape</returns>
        public static CylinderPaths GetHorizontalCylinderPaths(RectangleF bounds)
        {
            // The horizontal points fill the same index slots as the vertical ones, so this reuses
            // the same path builder with the ellipse on the right end.
            return GetCylinderPaths(GetHorizontalCylinderPoints(bounds));
        }

        private static PointF[] GetHorizontalCylinderPoints(RectangleF bounds)
        {
            PointF[] points = new PointF[28];
            // The ellipse depth comes from the width here. For a width of 100, bevel is 20, the
            // ellipse spans Right - 40 to Right, and the left curve bulges out to bounds.X from X
            // + 20.
            float bevel = bounds.Width / 5;

            points[0] = new PointF(bounds.Right - bevel, bounds.Y);
            points[1] = new PointF(bounds.X + bevel, bounds.Y);
            points[2] = new PointF(bounds.X + bevel, bounds.Y);
            points[3] = new PointF(bounds.X + bevel / 2, bounds.Y);
            points[4] = new PointF(bounds.X, bounds.Y + bounds.Height / 4);
            points[5] = new PointF(bounds.X, bounds.Y + bounds.Height / 2);
            points[6] = new PointF(bounds.X, bounds.Y + bounds.Height / 2);
            points[7] = new PointF(bounds.X, bounds.Bottom - bounds.Height / 4);
            points[8] = new PointF(bounds.X + bevel / 2, bounds.Bottom);
            points[9] = new PointF(bounds.X + bevel, bounds.Bottom);

            points[10] = new PointF(bounds.X + bevel, bounds.Bottom);
            points[11] = new PointF(bounds.Right - bevel, bounds.Bottom);
            points[12] = new PointF(bounds.Right - bevel, bounds.Bottom);
            points[13] = new PointF(bounds.Right - bevel * 1.5f, bounds.Bottom);
            points[14] = new PointF(bounds.Right - bevel * 2, bounds.Bottom - bounds.Height / 4);
            // Points 12-19 form the left half of the right-hand ellipse, bending to Right - 2 *
            // bevel at mid-height.
            points[15] = new PointF(bounds.Right - bevel * 2, bounds.Y + bounds.Height / 2);

            points[16] = new PointF(bounds.Right - bevel * 2, bounds.Y + bounds.Height / 2);
            points[17] = new PointF(bounds.Right - bevel * 2, bounds.Y + bounds.Height / 4);
            points[18] = new PointF(bounds.Right - bevel * 1.5f, bounds.Y);
            points[19] = new PointF(bounds.Right - bevel, bounds.Y);

            points[20] = new PointF(bounds.Right - bevel, bounds.Y);
            points[21] = new PointF(bounds.Right - bevel * .5f, bounds.Y);
            points[22] = new PointF(bounds.Right, bounds.Y + bounds.Height / 4);
            points[23] = new PointF(bounds.Right, bounds.Y + bounds.Height / 2);

            points[24] = new PointF(bounds.Right, bounds.Y + bounds.Height / 2);
            points[25] = new PointF(bounds.Right, bounds.Bottom - bounds.Height / 4);
            points[26] = new PointF(bounds.Right - bevel * .5f, bounds.Bottom);
            points[27] = new PointF(bounds.Right - bevel, bounds.Bottom);
            return points;
        }

        /// <summary>
        /// Gets the points of the outline of a node that has a bevelled corner on the top left.
        /// The nodes are aranged diagonally from top left to the bottom right, with a border depth extending them.
        /// </summary>
        /// <param name="bounds">Clipping bounds for element</param>
        /// <param name="depth">The pixel depth to offset the nodes</param>
        public static PointF[] GetNodeOutline(RectangleF bounds, int depth = 15)
        {
            // depth is in absolute units and is not scaled with bounds. If it exceeds half the
            // width or height, the bevelled corners overlap and the outline folds on itself.
            return new PointF[] {
                new PointF(bounds.Left, bounds.Y+depth),
                new PointF(bounds.Left + depth, bounds.Y),

                new PointF(bounds.Right, bounds.Y),

                new PointF(bounds.Right, bounds.Bottom - depth),

                new PointF(bounds.Right - depth, bounds.Bottom),
                new PointF(bounds.Left, bounds.Bottom),

                new PointF(bounds.Left, bounds.Y+depth),
            };
        }

        /// <summary>
        /// Gets the points of an outline that would be the right hand side of <see cref="GetNodeOutline(RectangleF, int)"/>
        /// </summary>
        /// <param name="bounds">Clipping bounds for element</param>
        /// <param name="depth">The pixel depth to offset the nodes</param>
        public static PointF[] GetNodeRightSide(RectangleF bounds, int depth = 15)
        {
            // This face is the triangle-like strip between the right edge and an inner vertical
            // line at Right - depth, bevelled at both ends to match GetNodeOutline.
            return new PointF[] { new PointF(bounds.Right - depth, bounds.Y + depth),
                                   new PointF(bounds.Right, bounds.Y),

                                   new PointF(bounds.Right, bounds.Bottom - depth),

                                   new PointF(bounds.Right - depth, bounds.Bottom),
                                   new PointF(bounds.Right - depth, bounds.Y + depth),
                                   };
        }

        /// <summary>
        /// Gets the points of an outline that would be the top side of <see cref="GetNodeOutline(RectangleF, int)"/>
        /// </summary>
        /// <param name="bounds">Clipping bounds for element</param>
        /// <param name="depth">The pixel depth to offset the nodes</param>
        public static PointF[] GetNodeTopSide(RectangleF bounds, int depth = 15)
        {
            // This face is the strip between the top edge and Y + depth, ending at Right - depth
            // so it meets GetNodeRightSide at (Right - depth, Y + depth).
            return new PointF[] {
                new PointF(bounds.Left, bounds.Y+depth),
                new PointF(bounds.Right - depth, bounds.Y + depth),
                new PointF(bounds.Right, bounds.Y),
                new PointF(bounds.Left + depth, bounds.Y),
                new PointF(bounds.Left, bounds.Y+depth) };
        }

        /// <summary>
        /// Gets an outline that would draw a rectangle where the right and top sides are separated 
        /// from the rectangle and bulge out in the 3rd dimension
        /// </summary>
        /// <param name="bounds">Clipping bounds for element</param>
        /// <param name="depth">The pixel depth to offset the nodes</param>
        public static PointF[] GetBar3DOutline(RectangleF bounds, int depth = 15)
        {
            // Unlike the node shapes, this outline extends depth units above bounds.Y and to the
            // right of bounds.Right. Callers need that extra room outside bounds to avoid
            // clipping.
            return new PointF[] {
            new PointF(bounds.Left + depth, bounds.Y - depth),
            new PointF(bounds.Left, bounds.Y),
            new PointF(bounds.Left, bounds.Bottom),
            new PointF(bounds.Right, bounds.Bottom),

            new PointF(bounds.Right + depth, bounds.Bottom-depth),

            new PointF(bounds.Right + depth, bounds.Y - depth),

            new PointF(bounds.Left + depth, bounds.Y - depth),

        };
        }

        /// <summary>
        /// Gets the points of the outline of the right hand side <see cref="GetBar3DOutline(RectangleF, int)"/>
        /// </summary>
        /// <param name="bounds">Clipping bounds for element</param>
        /// <param name="depth">The pixel depth to offset the nodes</param>
        public static PointF[] GetBar3DRightSide(RectangleF bounds, int depth = 15)
        {
            // The face lies entirely right of bounds.Right, from Right to Right + depth.
            return new PointF[] {
            new PointF(bounds.Right + depth, bounds.Y - depth),
            new PointF(bounds.Right, bounds.Y),

            new PointF(bounds.Right, bounds.Bottom),

            new PointF(bounds.Right + depth, bounds.Bottom-depth),

            new PointF(bounds.Right + depth, bounds.Y - depth),
        };
        }


        /// <summary>
        /// Gets the points of the outline of the top side <see cref="GetBar3DOutline(RectangleF, int)"/>
        /// </summary>
        /// <param name="bounds">Clipping bounds for element</param>
        /// <param name="depth">The pixel depth to offset the nodes</param>
        public static PointF[] GetBar3DTopSide(RectangleF bounds, int depth = 15)
        {
            // The face lies entirely above bounds.Y and shifts right by depth, so it meets the
            // right face at (Right, Y) and (Right + depth, Y - depth).
            return new PointF[] {
            new PointF(bounds.Left + depth, bounds.Y - depth),
            new PointF(bounds.Right + depth, bounds.Y - depth),

            new PointF(bounds.Right, bounds.Y),

            new PointF(bounds.Left, bounds.Y),
            new PointF(bounds.Left + depth, bounds.Y - depth),
        };
        }

        /// <summary>
        /// Get the points for an up chevron (^)
        /// </summary>
        /// <param name="bounds">Clipping bounds for element</param>
        /// <returns>PointF[6]</returns>
        public static PointF[] GetChevronUpPoints(RectangleF bounds)
        {
            // The arms are one quarter of the height thick. For a height of 100, the sides start
            // at Y + 25 and the inner notch is at Y + 75, so the tip at the top is 25 above the
            // side points.
            PointF[] points = new PointF[6];
            float horCenter = bounds.X + bounds.Width / 2;
            float vertOffset = bounds.Height / 4;
            float vert1 = bounds.Y + vertOffset;
            float vert3 = bounds.Y + vertOffset * 3;
            points[0] = new PointF(horCenter, bounds.Y);
            points[1] = new PointF(bounds.Right, vert1);
            points[2] = new PointF(bounds.Right, bounds.Bottom);
            points[3] = new PointF(horCenter, vert3);
            points[4] = new PointF(bounds.Left, bounds.Bottom);
            points[5] = new PointF(bounds.Left, vert1);
            return points;
        }

        /// <summary>
        /// Get the points for a down chevron (v)
        /// </summary>
        /// <param name="bounds">Clipping bounds for element</param>
        /// <returns>PointF[6]</returns>
        public static PointF[] GetChevronDownPoints(RectangleF bounds)
        {
            // This is GetChevronUpPoints flipped vertically: the notch is at Y + H/4 and the tip
            // at Bottom.
            PointF[] points = new PointF[6];
            float horCenter = bounds.X + bounds.Width / 2;
            float vertOffset = bounds.Height / 4;
            float vert1 = bounds.Y + vertOffset;
            float vert3 = bounds.Y + vertOffset * 3;
            points[0] = new PointF(bounds.X, bounds.Y);
            points[1] = new PointF(horCenter, vert1);
            points[2] = new PointF(bounds.Right, bounds.Y);
            points[3] = new PointF(bounds.Right, vert3);
            points[4] = new PointF(horCenter, bounds.Bottom);
            points[5] = new PointF(bounds.Left, vert3);
            return points;
        }

        /// <summary>
        /// Get the points for a right chevron (&gt;)
        /// </summary>
        /// <param name="bounds">Clipping bounds for element</param>
        /// <param name="independentFromWidth">If true the chevron size will dependent from height, else (default) from width</param>
        /// <returns>PointF[6]</returns>
        public static PointF[] GetChevronRightPoints(RectangleF bounds, bool independentFromWidth = false)
        {
            PointF[] points = new PointF[6];
            float vertCenter = bounds.Y + bounds.Height / 2;
            // With independentFromWidth, the offset is half the height, so the tip and notch edges
            // run at 45 degrees for any width. For a height of 40 the offset is 20, but a width
            // below 40 makes the notch pass the tip and the outline crosses itself. Otherwise the
            // offset is a quarter of the width.
            float horOffset = independentFromWidth ? bounds.Height / 2 : bounds.Width / 4;
            float horOffsetLeft = bounds.X + horOffset;
            float horOffsetRight = bounds.Right - horOffset;
            points[0] = new PointF(bounds.X, bounds.Y);
            points[1] = new PointF(horOffsetLeft, vertCenter);
            points[2] = new PointF(bounds.X, bounds.Bottom);
            points[3] = new PointF(horOffsetRight, bounds.Bottom);
            points[4] = new PointF(bounds.Right, vertCenter);
            points[5] = new PointF(horOffsetRight, bounds.Y);
            return points;
        }

        /// <summary>
        /// Get the points for a left chevron (&lt;)
        /// </summary>
        /// <param name="bounds">Clipping bounds for element</param>
        /// <returns>PointF[6]</returns>
        public static PointF[] GetChevronLeftPoints(RectangleF bounds)
        {
            PointF[] points = new PointF[6];
            float vertCenter = bounds.Y + bounds.Height / 2;
            // The left chevron always uses a quarter of the width; it has no height-based option
            // like GetChevronRightPoints.
            float horOffset = bounds.Width / 4;
            float horLeft = bounds.X + horOffset;
            float horOffset3 = bounds.X + horOffset * 3;
            points[0] = new PointF(bounds.X, vertCenter);
            points[1] = new PointF(horLeft, bounds.Bottom);
            points[2] = new PointF(bounds.Right, bounds.Bottom);
            points[3] = new PointF(horOffset3, vertCenter);
            points[4] = new PointF(bounds.Right, bounds.Y);
            points[5] = new PointF(horLeft, bounds.Y);
            return points;
        }

        public static PointF[] GetUpArrowPoints(RectangleF bounds)
        {
            // The shaft is the middle half of the width and the head is the top quarter of the
            // height. For 100 x 100 bounds, the shaft runs from x 25 to 75 and the head base is at
            // y 25.
            float horLeft = bounds.X + bounds.Width / 4;
            float horRight = bounds.X + bounds.Width / 4 * 3;
            float horCenter = bounds.X + bounds.Width / 2;
            float vert = bounds.Y + bounds.Height / 4;

            return new PointF[] {
                new PointF(horLeft, bounds.Bottom),
                new PointF(horLeft, vert),
                new PointF(bounds.X, vert),
                new PointF(horCenter, bounds.Y),
                new PointF(bounds.Right, vert),
                new PointF(horRight, vert),
                new PointF(horRight, bounds.Bottom),
                new PointF(horLeft, bounds.Bottom),
            };
        }

        public static PointF[] GetDownArrowPoints(RectangleF bounds)
        {
            float horLeft = bounds.X + bounds.Width / 4;
            float horRight = bounds.X + bounds.Width / 4 * 3;
            float horCenter = bounds.X + bounds.Width / 2;
            // The head base is at three quarters of the height, so the head takes the bottom
            // quarter.
            float vert = bounds.Y + bounds.Height / 4 * 3;

            return new PointF[] {
                new PointF(horLeft, bounds.Y),
                new PointF(horLeft, vert),
                new PointF(bounds.X, vert),
                new PointF(horCenter, bounds.Bottom),
                new PointF(bounds.Right, vert),
                new PointF(horRight, vert),
                new PointF(horRight, bounds.Y),
                new PointF(horLeft, bounds.Y),
            };
        }

        /// <summary>
        /// Gets the path for a half-cylinder oriented vertically (with sides not having curvature)
        /// </summary>
        /// <param name="bounds">Clipping bounds for element</param>
        /// <returns>Graphics path describing the shape</returns>
        public static GraphicsPath GetVerticalHalfCylinderPath(RectangleF bounds)
        {
            GraphicsPath newPath = new GraphicsPath();

            // Empty or inverted bounds return an empty path rather than curves of zero size.
            if (bounds.Width > 0 && bounds.Height > 0)
            {
                // The top is only the front half of an ellipse, two bevels deep, so the top edge
                // at the centre sits at Y + 2 * bevel and the corners at Y + bevel.
                float bevel = bounds.Height / 5;
                newPath.StartFigure();
                newPath.AddLine(bounds.X, bounds.Y + bevel, bounds.X, bounds.Bottom - bevel);
                newPath.AddBezier(bounds.X, bounds.Bottom - bevel,
                    bounds.X, bounds.Bottom - bevel / 2,
                    bounds.X + bounds.Width / 4, bounds.Bottom,
                    bounds.X + bounds.Width / 2, bounds.Bottom);

                newPath.AddBezier(bounds.X + bounds.Width / 2, bounds.Bottom,
                    bounds.Right - bounds.Width / 4, bounds.Bottom,
                    bounds.Right, bounds.Bottom - bevel / 2,
                    bounds.Right, bounds.Bottom - bevel);

                newPath.AddLine(bounds.Right, bounds.Bottom - bevel, bounds.Right, bounds.Y + bevel);

                newPath.AddBezier(bounds.Right, bounds.Y + bevel,
                    bounds.Right, bounds.Y + bevel * 1.5f,
                    bounds.Right - bounds.Width / 4, bounds.Y + bevel * 2,
                    bounds.X + bounds.Width / 2, bounds.Y + bevel * 2);

                newPath.AddBezier(bounds.X + bounds.Width / 2, bounds.Y + bevel * 2,
                    bounds.X + bounds.Width / 4, bounds.Y + bevel * 2,
                    bounds.X, bounds.Y + bevel * 1.5f,
                    bounds.X, bounds.Y + bevel);
                newPath.CloseFigure();
            }

            return newPath;
        }

        /// <summary>
        /// Gets the path for a half-cylinder oriented horizontally (with the cross-section not being curved)
        /// </summary>
        /// <param name="bounds">Clipping bounds for element</param>
        /// <returns>Graphics path describing the shape</returns>
        public static GraphicsPath GetHorizontalHalfCylinderPath(RectangleF bounds)
        {
            GraphicsPath newPath = new GraphicsPath();

            if (bounds.Width > 0 && bounds.Height > 0)
            {
                // A bevel of one fifth of the width sets how far the right bump reaches in from
                // Right and how deep the left-hand curve cuts into the shape.
                float bevel = bounds.Width / 5;

                newPath.StartFigure();
                newPath.AddLine(bounds.X, bounds.Y, bounds.Right - bevel, bounds.Y);

                newPath.AddBezier(bounds.Right - bevel, bounds.Y,
                    bounds.Right - bevel / 2, bounds.Y,
                    bounds.Right, bounds.Y + bounds.Height / 4,
                    bounds.Right, bounds.Y + bounds.Height / 2);

                newPath.AddBezier(bounds.Right, bounds.Y + bounds.Height / 2,
                    bounds.Right, bounds.Bottom - bounds.Height / 4,
                    bounds.Right - bevel / 2, bounds.Bottom,
                    bounds.Right - bevel, bounds.Bottom);

                newPath.AddLine(bounds.Right - bevel, bounds.Bottom, bounds.X, bounds.Bottom);

                // The left edge curves into the shape, reaching X + bevel at mid-height, which
                // matches the visible front of an ellipse at that end.
                newPath.AddBezier(bounds.X, bounds.Bottom,
                    bounds.X + bevel * .5f, bounds.Bottom,
                    bounds.X + bevel, bounds.Bottom - bounds.Height / 4,
                    bounds.X + bevel, bounds.Y + bounds.Height / 2);

                newPath.AddBezier(bounds.X + bevel, bounds.Y + bounds.Height / 2,
                    bounds.X + bevel, bounds.Y + bounds.Height / 4,
                    bounds.X + bevel * .5f, bounds.Y,
                    bounds.X, bounds.Y);
                newPath.CloseFigure();
            }

            return newPath;
        }

        /// <summary>
        /// Gets the path for a half-cylinder oriented horizontally (with the cross-section not being curved). The bump is on the left side.
        /// </summary>
        /// <param name="bounds">Clipping bounds for element</param>
        /// <returns>Graphics path describing the shape</returns>
        public static GraphicsPath GetHorizontalHalfCylinderReversePath(RectangleF bounds)
        {
            // Empty or inverted bounds return an empty path.
            GraphicsPath cap = new GraphicsPath();
            if (bounds.Width > 0 && bounds.Height > 0)
            {
                // Only points 0-19 are used, which gives the body and the left half of the right
                // ellipse. In this layout the outward bump from points 2-9 is on the left.
                PointF[] points = GetHorizontalCylinderPoints(bounds);
                cap.StartFigure();
                cap.AddLine(points[0], points[1]);
                cap.AddBezier(points[2], points[3], points[4], points[5]);
                cap.AddBezier(points[6], points[7], points[8], points[9]);
                cap.AddLine(points[10], points[11]);
                cap.AddBezier(points[12], points[13], points[14], points[15]);
                cap.AddBezier(points[16], points[17], points[18], points[19]);
                cap.CloseFigure();
            }

            return cap;
        }

        public static PointF[] GetLeftArrowPoints(RectangleF bounds)
        {
            // The shaft takes the middle half of the height and the head the left quarter of the
            // width. For 100 x 100 bounds, the shaft runs from y 25 to 75 and the head base is at
            // x 25.
            float vertLeft = bounds.Y + bounds.Height / 4;
            float vertRight = bounds.Y + bounds.Height / 4 * 3;
            float vertCenter = bounds.Y + bounds.Height / 2;
            float horizontal = bounds.X + bounds.Width / 4;

            return new PointF[] {
                new PointF(bounds.Right, vertLeft),
                new PointF(horizontal, vertLeft),
                new PointF(horizontal, bounds.Y),
                new PointF(bounds.X, vertCenter),
                new PointF(horizontal, bounds.Bottom),
                new PointF(horizontal, vertRight),
                new PointF(bounds.Right, vertRight),
                new PointF(bounds.Right, vertLeft),
            };
        }

        public static PointF[] GetRightArrowPoints(RectangleF bounds)
        {
            //arrow path
            float vertLeft = bounds.Y + bounds.Height / 4;
            float vertRight = bounds.Y + bounds.Height / 4 * 3;
            float vertCenter = bounds.Y + bounds.Height / 2;
            // The head base is at three quarters of the width, so the head takes the right
            // quarter.
            float horizontal = bounds.X + bounds.Width / 4 * 3;

            return new PointF[] {
                new PointF(bounds.X, vertLeft),
                new PointF(horizontal, vertLeft),
                new PointF(horizontal, bounds.Y),
                new PointF(bounds.Right, vertCenter),
                new PointF(horizontal, bounds.Bottom),
                new PointF(horizontal, vertRight),
                new PointF(bounds.X, vertRight),
                new PointF(bounds.X, vertLeft),
            };
        }

    }
}
