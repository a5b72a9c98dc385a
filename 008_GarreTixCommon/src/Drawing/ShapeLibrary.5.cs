/*
 * Builds outline geometry for drawing: each public static method fits a shape into the caller's
 * bounds rectangle and returns either a point array or a new GraphicsPath, which the caller owns
 * and should dispose. The point-array shapes are worked out straight from the bounds edges and
 * integer offsets. The fixed icon outlines store coordinates as fractions of a unit square and map
 * them into the bounds, either inline as fraction times width or height plus origin, or through
 * DrawingUtils.ScaleAndOffsetPoints. The pie, arc and chord builders first draw on a square whose
 * side is the bounds width or the larger side, then scale into the real bounds, so angles are laid
 * out on a circle before any stretching. No method keeps state between calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace GarreTix.Common.Drawing
{
    public static partial class ShapeLibrary
    {
        /// <summary>
        /// Returns the outline of a plus shape as a closed polyline. offsetX and offsetY are how
        /// far the arm notches reach in from each side, so each arm's width is the bounds size
        /// minus twice the offset. If an offset is more than half the matching side, the notch
        /// points cross over and the outline twists.
        /// </summary>
        public static PointF[] GetCross(RectangleF bounds, int offsetX, int offsetY)
        {
            // Tracing bounds (0,0,100,100) with both offsets 30 gives
            // (0,30),(30,30),(30,0),(70,0),(70,30),(100,30),(100,70),(70,70),(70,100),(30,100),(30,70),(0,70),
            // then (0,30) again. The last point repeats the first so the polyline closes without a
            // separate close call.
            List<PointF> points = new List<PointF>()
            {
                new PointF(bounds.X,                bounds.Y + offsetY),
                new PointF(bounds.X + offsetX,      bounds.Y + offsetY),
                new PointF(bounds.X + offsetX,      bounds.Y),
                new PointF(bounds.Right - offsetX,  bounds.Y),
                new PointF(bounds.Right - offsetX,  bounds.Y + offsetY),
                new PointF(bounds.Right,            bounds.Y + offsetY),
                new PointF(bounds.Right,            bounds.Bottom - offsetY),
                new PointF(bounds.Right - offsetX,  bounds.Bottom - offsetY),
                new PointF(bounds.Right - offsetX,  bounds.Bottom),
                new PointF(bounds.Left + offsetX,   bounds.Bottom),
                new PointF(bounds.Left + offsetX,   bounds.Bottom - offsetY),
                new PointF(bounds.Left,             bounds.Bottom - offsetY),
                new PointF(bounds.Left,             bounds.Y + offsetY)
            };
            // The list is copied to a fresh array, so callers may change the result freely.
            return points.ToArray();
        }

        /// <summary>
        /// Builds a fixed icon outline from unit-square points plus one separate ellipse figure.
        /// Both are mapped into bounds, so the icon stretches with the rectangle's aspect ratio.
        /// </summary>
        public static GraphicsPath GetKey(RectangleF bounds)
        {
            // Coordinates run from 0 to 1 on each axis and are positional: each one pairs with the
            // entry at the same index in the types array below.
            PointF[] points = new PointF[] {
                new PointF(0.1412777f, 0.2169897f),
                new PointF(0.2812259f, 0.08165979f),
                new PointF(0.5192777f, 0.1818627f),
                new PointF(0.5192777f, 0.3912952f),
                new PointF(0.5192777f, 0.4198447f),
                new PointF(0.507592f, 0.4661675f),
                new PointF(0.5028337f, 0.4975859f),
                new PointF(0.5455179f, 0.5232664f),
                new PointF(0.8543136f, 0.8042125f),
                new PointF(0.855783f, 0.8802743f),
                new PointF(0.7374569f, 0.7900077f),
                new PointF(0.5455179f, 0.5408299f),
                new PointF(0.4640681f, 0.5219369f),
                new PointF(0.4686165f, 0.5798755f),
                new PointF(0.4586802f, 0.5541249f),
                new PointF(0.5036735f, 0.5982786f),
                new PointF(0.8538937f, 0.9468896f),
                new PointF(0.7456439f, 0.9475194f),
                new PointF(0.7456439f, 0.8696382f),
                new PointF(0.6606254f, 0.8669792f),
                new PointF(0.6606254f, 0.7879085f),
                new PointF(0.5753969f, 0.7852495f),
                new PointF(0.5754669f, 0.6904345f),
                new PointF(0.4521725f, 0.6829473f),
                new PointF(0.499475f, 0.7038696f),
                new PointF(0.3819885f, 0.59464f),
                new PointF(0.2828353f, 0.6052761f),
                new PointF(0.08816736f, 0.6052761f),
                new PointF(0f, 0.3536491f),
                new PointF(0.1412777f, 0.2169897f),
                new PointF(0.01196557f, 0.3747813f),
                new PointF(0.01196557f, 0.5867329f),
                new PointF(0.178084f, 0.6937933f),
                new PointF(0.3650548f, 0.6551676f),
                new PointF(0.4362885f, 0.7006508f),
                new PointF(0.4247427f, 0.7446645f),
                new PointF(0.5192777f, 0.7532013f),
                new PointF(0.5192777f, 0.8294031f),
                new PointF(0.6045761f, 0.8412287f),
                new PointF(0.6042962f, 0.9176404f),
                new PointF(0.6893147f, 0.9209992f),
                new PointF(0.6892448f, 0.9998601f),
                new PointF(0.9151211f, 1f),
                new PointF(0.9151211f, 0.7955356f),
                new PointF(0.5681896f, 0.4573508f),
                new PointF(0.577636f, 0.3429431f),
                new PointF(0.5809249f, 0.2937513f),
                new PointF(0.5140996f, 0.2099223f),
                new PointF(0.3467916f, 0f),
                new PointF(0.01196557f, 0.1087398f),
                new PointF(0.01196557f, 0.3747813f)
            };
            // Each entry is the GraphicsPath point-type code for the point at the same index, so
            // this array must stay exactly as long as points, and editing a point means checking
            // its type entry too.
            byte[] types = new byte[] { 0, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 1, 1, 1, 1, 1, 1, 1, 3, 3, 3, 1, 3, 3, 3, 0, 3, 3, 3, 3, 3, 3, 1, 1, 1, 1, 1, 1, 1, 1, 3, 3, 3, 3, 3, 3 };
            // ScaleAndOffsetPoints is given the bounds origin and size, and the path is built from
            // its mapped points and the type codes in one step.
            GraphicsPath path = new GraphicsPath(DrawingUtils.ScaleAndOffsetPoints(points, bounds.Location, new SizeF(bounds.Width, bounds.Height)), types);
            // The ellipse is mapped inline as unit position times bounds size plus bounds origin.
            // Width and height scale separately, so on non-square bounds it becomes a true
            // ellipse. Under the path's default alternate fill mode, any area it shares with the
            // outline cancels when filled.
            path.AddEllipse(0.1742355f * bounds.Width + bounds.X, 0.2592541f * bounds.Height + bounds.Y, 0.1284725f * bounds.Width, 0.1284725f * bounds.Height);
            return path;
        }

        /// <summary>
        /// Returns a fixed outline built from unit-square points and type codes, mapped into bounds
        /// the same way as GetKey.
        /// </summary>
        public static GraphicsPath GetBentArrow(RectangleF bounds)
        {
            // The last point repeats the first, which closes the outline without an explicit
            // CloseFigure.
            PointF[] points = new PointF[] {
                new PointF(1f,          0.6514745f),
                new PointF(0.5112984f,  0.9800842f),
                new PointF(0.5112984f,  0.840291f),
                new PointF(0.4369973f,  0.840291f),
                new PointF(0.3435465f,  0.840291f),
                new PointF(0.2692455f,  0.840291f),
                new PointF(0.01455381f, 0.840291f),
                new PointF(0f,          0.6468786f),
                new PointF(0f,          0.4400613f),
                new PointF(0f,          0f),
                new PointF(0.2665645f,  0f),
                new PointF(0.2665645f,  0.462275f),
                new PointF(0.5112984f,  0.462275f),
                new PointF(0.5112984f,  0.3224818f),
                new PointF(1f,          0.6514745f),
            };
            // One type code per point, so the two arrays must stay the same length.
            byte[] types = new byte[] {0,1,1,3,3,3,3,3,3,1,1,1,1,1,1};
            return new GraphicsPath(DrawingUtils.ScaleAndOffsetPoints(points, bounds.Location, new SizeF(bounds.Width, bounds.Height)), types);
        }

        /// <summary>
        /// Draws a pie with equal width and heights to the original, to prevent smearing when resized.
        /// </summary>
        /// <param name="bounds"></param>
        /// <param name="startAngle"></param>
        /// <param name="sweepAngle"></param>
        /// <returns></returns>
        public static GraphicsPath GetStablePiePath(RectangleF bounds, float startAngle, float sweepAngle)
        {
            // Only the width is used. The pie is drawn on a width-by-width square at the bounds
            // origin and then mapped onto the real bounds, so the height comes in only through
            // ResizePath.
            float size = bounds.Width;
            RectangleF ellipseBounds = new RectangleF(bounds.X, bounds.Y, size, size);
            GraphicsPath path = new GraphicsPath();
            // A zero or negative width skips drawing, and an empty path is returned.
            if (size > 0)
            {
                path.AddPie(ellipseBounds.X, ellipseBounds.Y, ellipseBounds.Width, ellipseBounds.Height, startAngle, sweepAngle);
                // ResizePath is given the square the pie was drawn in and the target bounds, so it
                // can map the circular pie onto a possibly non-square rectangle.
                DrawingUtils.ResizePath(path, ellipseBounds, bounds);
            }
            return path;
        }

        public static GraphicsPath GetArcPath(RectangleF bounds, float startAngle, float sweepAngle, float offset)
        {
            // As in GetStablePiePath, the arc band is built on a width-by-width square and then
            // mapped onto bounds.
            float size = bounds.Width;
            RectangleF ellipseBounds = new RectangleF(bounds.X, bounds.Y, size, size);
            // The second ring's rectangle comes from InflateRectangle with offset; the band's
            // thickness is whatever gap that leaves between the two arcs.
            RectangleF inflatedEllipseBounds = DrawingUtils.InflateRectangle(ellipseBounds, offset);
            GraphicsPath path = new GraphicsPath();
            if (size > 0)
            {
                // The first arc runs forward along the base circle from startAngle through
                // sweepAngle.
                path.AddArc(ellipseBounds, startAngle, sweepAngle);
                // The second arc starts where the first one ended and sweeps back by the same
                // amount, so the two arcs join into one band. For start 300 and sweep 90, the end
                // angle is 390 % 360 = 30, and the second arc runs from 30 back by 90 degrees to
                // 300.
                path.AddArc(inflatedEllipseBounds, (startAngle + sweepAngle) % 360, -sweepAngle);
                // Closing joins the end of the returning arc to the start of the first arc, which
                // seals the band's second end.
                path.CloseFigure();
                DrawingUtils.ResizePath(path, ellipseBounds, bounds);
            }
            return path;
        }

        public static GraphicsPath GetSquarePiePath(RectangleF bounds, float startAngle, float sweepAngle)
        {
            // The sweep is replaced by its complement before any points are computed, so a sweep
            // of 90 is worked as 270.
            sweepAngle = 360 - sweepAngle;
            float size = bounds.Width;
            RectangleF squareBounds = new RectangleF(bounds.X, bounds.Y, size, size);
            List<PointF> points = new List<PointF>();
            // The start and end points are where the two angles meet the square's edge. They go
            // into the list first, ahead of any points found in the loop.
            PointF start = DrawingUtils.GetPointOnRectEdge(startAngle, squareBounds);
            points.Add(start);
            PointF end = DrawingUtils.GetPointOnRectEdge(startAngle + sweepAngle, squareBounds);
            points.Add(end);
            // Example: startAngle 100 gives Math.Floor(100/90) = 1, so 360 + 90 - 45 = 405, and
            // 405 % 360 = 45.
            double firstIteration = ((360 + Math.Floor(startAngle / 90) * 90 - 45) % 360);
            double lastIteration = ((360 - Math.Floor((startAngle + sweepAngle) / 90) + 45) % 360);
            // The loop steps by 90 degrees from the smaller of the two bounds to just below the
            // larger, adding one edge point per step. If both values are equal, nothing is added.
            for (double d = Math.Min(firstIteration, lastIteration); d < Math.Max(firstIteration, lastIteration); d += 90)
            {
                PointF corner = DrawingUtils.GetPointOnRectEdge(d, squareBounds);
                points.Add(corner);
            }
            // The square's centre is the last point, and CloseFigure then joins it back to the
            // start point.
            points.Add(DrawingUtils.GetCenterOfRectangle(squareBounds));
            GraphicsPath path = new GraphicsPath();
            path.AddLines(points.ToArray());
            path.CloseFigure();
            // The outline is built on a width-by-width square and then mapped onto the real bounds
            // by ResizePath.
            DrawingUtils.ResizePath(path, squareBounds, bounds);
            return path;
        }

        public static GraphicsPath GetArrowedArcPath(RectangleF bounds, float startAngle, float sweepAngle, float offsetAngle, float offset)
        {
            // Builds the same kind of band as GetArcPath, but joins its ends with pointed tips set
            // halfway between the two arcs.
            float size = bounds.Width;
            RectangleF ellipseBounds = new RectangleF(bounds.X, bounds.Y, size, size);
            RectangleF inflatedEllipseBounds = DrawingUtils.InflateRectangle(ellipseBounds, offset);
            // The tip circle is inflated by half the offset, so it lies midway between the base
            // circle and the outer circle.
            RectangleF middleEllipseBounds = DrawingUtils.InflateRectangle(ellipseBounds, offset / 2);
            // A zero sweep returns an empty path, and no size check is made here.
            if (sweepAngle != 0)
            {
                GraphicsPath temp = new GraphicsPath();
                // This scratch path exists only to read where the tip arc starts and ends.
                // Shifting it by offsetAngle moves both tips along the circle relative to the
                // band's ends.
                temp.AddArc(middleEllipseBounds, startAngle + offsetAngle, sweepAngle);
                // GetLastPoint is the tip arc's end point and PathPoints[0] is its start point.
                // They become the tips at the sweep's end and at its start.
                PointF middleEnd = temp.GetLastPoint();
                PointF middleStart = temp.PathPoints[0];
                {
                    GraphicsPath path = new GraphicsPath();
                    path.AddArc(ellipseBounds, startAngle, sweepAngle);
                    // The line runs from the end of the base arc to the far tip, before the outer
                    // arc goes back.
                    path.AddLine(path.GetLastPoint(), middleEnd);
                    // Same returning arc as in GetArcPath: it starts at the end angle modulo 360
                    // and sweeps back by sweepAngle.
                    path.AddArc(inflatedEllipseBounds, (startAngle + sweepAngle) % 360, -sweepAngle);
                    // After the outer arc returns to startAngle, the line runs to the near tip.
                    // CloseFigure then draws the last edge from that tip back to the start of the
                    // base arc.
                    path.AddLine(path.GetLastPoint(), middleStart);
                    path.CloseFigure();
                    // The band is drawn on the width-by-width square and then mapped onto the
                    // caller's bounds.
                    DrawingUtils.ResizePath(path, ellipseBounds, bounds);
                    return path;
                }
            }
            return new GraphicsPath();
        }

        /// <summary>
        /// Draws a pie in the shape of the original bounds
        /// </summary>
        /// <param name="bounds"></param>
        /// <param name="startAngle"></param>
        /// <param name="sweepAngle"></param>
        /// <returns></returns>
        public static GraphicsPath GetPiePath(RectangleF bounds, float startAngle, float sweepAngle)
        {
            // The pie is drawn straight into the bounds, so an oblong rectangle gives an elliptic
            // pie whose angles are measured on that ellipse.
            GraphicsPath path = new GraphicsPath();
            path.AddPie(bounds.X, bounds.Y, bounds.Width, bounds.Height, startAngle, sweepAngle);
            return path;
        }

        public static GraphicsPath GetEllipticPiePath(RectangleF bounds, float startAngle, float sweepAngle)
        {
            GraphicsPath path = new GraphicsPath();
            // The pie is first drawn on a square whose side is the larger bounds dimension, at the
            // origin, so its angles are laid out on a circle.
            float max = Math.Max(bounds.Width, bounds.Height);
            path.AddPie(0, 0, max, max, startAngle, sweepAngle);
            PointF center = DrawingUtils.GetCenterOfRectangle(new RectangleF(0, 0, max, max));
            DrawingUtils.RotatePoint(center, 90 - startAngle, max / 2);
            DrawingUtils.RotatePoint(center, 90 - (startAngle + sweepAngle), max / 2);
            Matrix matrix = new Matrix();
            // Scaling each axis by its share of the square squashes the circle into the bounds.
            // For bounds 200 by 100, max is 200 and the scale is (1, 0.5).
            matrix.Scale(bounds.Width / max, bounds.Height / max);
            path.Transform(matrix);
            Matrix matrix2 = new Matrix();
            // The translation is applied in a second transform after scaling, so the bounds offset
            // is not itself scaled.
            matrix2.Translate(bounds.X, bounds.Y);
            path.Transform(matrix2);
            return path;
        }

        /// <summary>
        /// For some reason, a 0 sweep angle causes the path to get messed up, so give the ellipse path back
        /// </summary>
        /// <param name="bounds"></param>
        /// <param name="startAngle"></param>
        /// <param name="sweepAngle"></param>
        /// <returns></returns>
        public static GraphicsPath GetChordPath(RectangleF bounds, float startAngle, float sweepAngle)
        {
            // Rounding to two decimals makes any sweep smaller in size than 0.005 count as zero,
            // and the whole ellipse for the bounds is returned instead.
            if (Math.Round(sweepAngle, 2) == 0)
            {
                return GetEllipsePath(bounds);
            }
            GraphicsPath path = new GraphicsPath();

            // Bounds narrower or shorter than one unit return an empty path.
            if ((bounds.Width >= 1) && (bounds.Height >= 1))
            {
                // Like GetEllipticPiePath, the arc is drawn on a square with the larger bounds
                // side at the origin, then squashed and moved into place.
                float shape = Math.Max(bounds.Width, bounds.Height);
                path.AddArc(0, 0, shape, shape, startAngle, sweepAngle);

                PointF c = DrawingUtils.GetCenterOfRectangle(new RectangleF(0, 0, shape, shape));
                // corner1 and corner2 come from rotating about the square's centre by radius shape
                // / 2, at 90 minus the start angle and 90 minus the end angle.
                PointF corner1 = DrawingUtils.RotatePoint(c, 90 - startAngle, shape / 2);
                PointF corner2 = DrawingUtils.RotatePoint(c, 90 - (startAngle + sweepAngle), shape / 2);
                // The line is added from corner2 to corner1, after the arc.
                path.AddLine(corner2, corner1);

                Matrix matrix = new Matrix();
                // Same scale-then-translate order as GetEllipticPiePath: for bounds at (10,20)
                // sized 50 by 100, shape is 100, the path is scaled by (0.5, 1) and then moved by
                // (10, 20).
                matrix.Scale(bounds.Width / shape, bounds.Height / shape);
                path.Transform(matrix);
                Matrix matrix2 = new Matrix();
                matrix2.Translate(bounds.X, bounds.Y);
                path.Transform(matrix2);
            }
            return path;
        }

        public static PointF[] GetBevelledRectangle(RectangleF bounds, int size)
        {
            // The same cut size is used on all four sides.
            return GetBevelledRectangle(bounds, size, size, size, size);
        }
        public static PointF[] GetBevelledRectangle(RectangleF bounds, int horizontalSize, int verticalSize)
        {
            // horizontalSize sets the cuts along the top and bottom edges' ends (left and right),
            // and verticalSize sets them along the side edges' ends (top and bottom).
            return GetBevelledRectangle(bounds, horizontalSize, horizontalSize, verticalSize, verticalSize);
        }
        public static PointF[] GetBevelledRectangle(RectangleF bounds, int leftSize, int rightSize, int topSize, int bottomSize)
        {
            // Nine points go clockwise from the top edge, and the last one repeats the first so
            // the octagon closes. For bounds (0,0,100,50) and size 10 this gives
            // (10,0),(90,0),(100,10),(100,40),(90,50),(10,50),(0,40),(0,10),(10,0).
            return new List<PointF>
            {
                new PointF(bounds.X + leftSize,     bounds.Y),
                new PointF(bounds.Right - rightSize,    bounds.Y),
                new PointF(bounds.Right,    bounds.Y + topSize),
                new PointF(bounds.Right,    bounds.Bottom - bottomSize),
                new PointF(bounds.Right - rightSize,    bounds.Bottom),
                new PointF(bounds.X + leftSize,     bounds.Bottom),
                new PointF(bounds.X,        bounds.Bottom - bottomSize),
                new PointF(bounds.X,        bounds.Y + topSize),
                new PointF(bounds.X + leftSize,     bounds.Y),
            }.ToArray();
        }

        public static GraphicsPath GetFolderShape(RectangleF bounds)
        {
            GraphicsPath path = new GraphicsPath();
            // With winding fill, any area the tab and body share fills solid instead of cancelling
            // as it would under the default alternate mode.
            path.FillMode = FillMode.Winding;
            path.StartFigure();
            // The tab starts one twentieth of the width in from the left, is half the width wide
            // and takes the top quarter of the height. For bounds (0,0,200,100) its rectangle is
            // (10,0,100,25).
            path.AddPolygon(GetTrapeziumShapePoints(new RectangleF(bounds.X + bounds.Width / 20, bounds.Y, bounds.Width / 2, bounds.Height / 4), 0.25f, true, true));
            path.CloseFigure();
            path.StartFigure();
            // The body fills the lower three quarters and begins exactly where the tab's rectangle
            // ends. For bounds (0,0,200,100) it is (0,25,200,75).
            path.AddRectangle(new RectangleF(bounds.X, bounds.Y + bounds.Height / 4, bounds.Width, bounds.Height / 4 * 3));
            path.CloseFigure();
            return path;
        }

        public static GraphicsPath GetBattery(RectangleF bounds)
        {
            // Every coordinate below is a unit fraction times w or h plus dx or dy, so the icon
            // stretches to the bounds.
            float dx = bounds.X;
            float dy = bounds.Y;
            float w = bounds.Width;
            float h = bounds.Height;

            // The outer outline alternates straight runs and Bezier corners. Each segment starts
            // at the previous segment's end point, so the figure stays continuous until
            // CloseFigure.
            GraphicsPath path = new GraphicsPath();
            path.AddLines(new PointF[]
            {
                new PointF(0.07530547f * w + dx, 0f * h + dy),
                new PointF(0.7898436f * w + dx, 0f * h + dy),
            });
            path.AddBezier(new PointF(0.7898436f * w + dx, 0f * h + dy),
                       new PointF(0.831266f * w + dx, 0f * h + dy),
                       new PointF(0.8651491f * w + dx, 0.03388316f * h + dy),
                       new PointF(0.8651491f * w + dx, 0.07530546f * h + dy));
            path.AddLines(new PointF[]
            {
                new PointF(0.8651491f * w + dx, 0.07530546f * h + dy),
                new PointF(0.8651491f * w + dx, 0.5131389f * h + dy),
            });
            path.AddBezier(new PointF(0.8651491f * w + dx, 0.5131389f * h + dy),
                       new PointF(0.8651491f * w + dx, 0.5545612f * h + dy),
                       new PointF(0.831266f * w + dx, 0.5884444f * h + dy),
                       new PointF(0.7898436f * w + dx, 0.5884444f * h + dy));
            path.AddLines(new PointF[]
            {
                new PointF(0.7898436f * w + dx, 0.5884444f * h + dy),
                new PointF(0.07530547f * w + dx, 0.5884444f * h + dy),
            });
            path.AddBezier(new PointF(0.07530547f * w + dx, 0.5884444f * h + dy),
                       new PointF(0.03388316f * w + dx, 0.5884444f * h + dy),
                       new PointF(0f * w + dx, 0.5545612f * h + dy),
                       new PointF(0f * w + dx, 0.5131389f * h + dy));
            path.AddLines(new PointF[]
            {
                new PointF(0f * w + dx, 0.5131389f * h + dy),
                new PointF(0f * w + dx, 0.07530546f * h + dy),
            });
            path.AddBezier(new PointF(0f * w + dx, 0.07530546f * h + dy),
                       new PointF(0f * w + dx, 0.03388316f * h + dy),
                       new PointF(0.03388316f * w + dx, 0f * h + dy),
                       new PointF(0.07530547f * w + dx, 0f * h + dy));
            // Closing here ends the outer outline, so the next AddLines begins a new figure
            // instead of connecting to it.
            path.CloseFigure();
            // The second figure is a smaller rounded piece on the right-hand side. Its final line
            // returns to its own starting point before it too is closed.
            path.AddLines(new PointF[]
            {
                new PointF(0.8651491f * w + dx, 0.1716398f * h + dy),
                new PointF(0.9686255f * w + dx, 0.1716398f * h + dy),
            });
            path.AddBezier(new PointF(0.9686255f * w + dx, 0.1716398f * h + dy),
                       new PointF(0.9858814f * w + dx, 0.1716398f * h + dy),
                       new PointF(1f * w + dx, 0.1857583f * h + dy),
                       new PointF(1f * w + dx, 0.2030143f * h + dy));
            path.AddLines(new PointF[]
            {
                new PointF(1f * w + dx, 0.2030143f * h + dy),
                new PointF(1f * w + dx, 0.38543f * h + dy),
            });
            path.AddBezier(new PointF(1f * w + dx, 0.38543f * h + dy),
                       new PointF(1f * w + dx, 0.402686f * h + dy),
                       new PointF(0.9858748f * w + dx, 0.4168111f * h + dy),
                       new PointF(0.9686255f * w + dx, 0.4168111f * h + dy));
            path.AddLines(new PointF[]
            {
                new PointF(0.9686255f * w + dx, 0.4168111f * h + dy),
                new PointF(0.8651491f * w + dx, 0.4168111f * h + dy),
                new PointF(0.8651491f * w + dx, 0.1716398f * h + dy),
            });
            path.CloseFigure();
            // Three equal rectangles that differ only in x, each step being about 0.163 of the
            // width. Each AddRectangle call adds its own closed figure.
            path.AddRectangle(new RectangleF(0.1584943f * w + dx, 0.1392261f * h + dy, 0.03764943f * w, 0.3038496f * h));
            path.AddRectangle(new RectangleF(0.3213638f * w + dx, 0.1392261f * h + dy, 0.03764943f * w, 0.3038496f * h));
            path.AddRectangle(new RectangleF(0.4842333f * w + dx, 0.1392261f * h + dy, 0.03764943f * w, 0.3038496f * h));
            return path;
        }

        public static GraphicsPath GetCourseOfAction(RectangleF bounds)
        {
            float dx = bounds.X;
            float dy = bounds.Y;
            float w = bounds.Width;
            float h = bounds.Height;

            GraphicsPath path = new GraphicsPath();
            // All three ellipses share one centre and grow in size. Under the default alternate
            // fill mode, the nested figures fill as alternating rings rather than one disc.
            path.AddEllipse(0.6761976f * w + dx, 0.1956531f * h + dy, 0.1281492f * w, 0.1281493f * h);
            path.AddEllipse(0.5880966f * w + dx, 0.1075521f * h + dy, 0.3043512f * w, 0.3043512f * h);
            path.AddEllipse(0.4805445f * w + dx, 0f * h + dy, 0.5194554f * w, 0.5194555f * h);
            // Nine Bezier segments follow, each starting at the previous end point, and together
            // they trace one outline that returns to this starting point.
            path.AddBezier(new PointF(0.2537384f * w + dx, 0.4483408f * h + dy),
                       new PointF(0.2336127f * w + dx, 0.41903f * h + dy),
                       new PointF(0.2134869f * w + dx, 0.3897235f * h + dy),
                       new PointF(0.1933612f * w + dx, 0.3604127f * h + dy));
            path.AddBezier(new PointF(0.1933612f * w + dx, 0.3604127f * h + dy),
                       new PointF(0.2982452f * w + dx, 0.371094f * h + dy),
                       new PointF(0.4031248f * w + dx, 0.381771f * h + dy),
                       new PointF(0.5080088f * w + dx, 0.3924522f * h + dy));
            path.AddBezier(new PointF(0.5080088f * w + dx, 0.3924522f * h + dy),
                       new PointF(0.439026f * w + dx, 0.4777856f * h + dy),
                       new PointF(0.3700475f * w + dx, 0.5631146f * h + dy),
                       new PointF(0.3010647f * w + dx, 0.6484481f * h + dy));
            path.AddBezier(new PointF(0.3010647f * w + dx, 0.6484481f * h + dy),
                       new PointF(0.2980981f * w + dx, 0.6133209f * h + dy),
                       new PointF(0.2951273f * w + dx, 0.5781895f * h + dy),
                       new PointF(0.2921607f * w + dx, 0.5430624f * h + dy));
            path.AddBezier(new PointF(0.2921607f * w + dx, 0.5430624f * h + dy),
                       new PointF(0.2357749f * w + dx, 0.5670412f * h + dy),
                       new PointF(0.1934477f * w + dx, 0.6073878f * h + dy),
                       new PointF(0.1556049f * w + dx, 0.651034f * h + dy));
            path.AddBezier(new PointF(0.1556049f * w + dx, 0.651034f * h + dy),
                       new PointF(0.125866f * w + dx, 0.6853352f * h + dy),
                       new PointF(0.1113965f * w + dx, 0.6991992f * h + dy),
                       new PointF(0.07665862f * w + dx, 0.7620198f * h + dy));
            path.AddBezier(new PointF(0.07665862f * w + dx, 0.7620198f * h + dy),
                       new PointF(0.05110575f * w + dx, 0.7395155f * h + dy),
                       new PointF(0.02555287f * w + dx, 0.7170157f * h + dy),
                       new PointF(0f * w + dx, 0.6945115f * h + dy));
            path.AddBezier(new PointF(0f * w + dx, 0.6945115f * h + dy),
                       new PointF(0.02364149f * w + dx, 0.6475961f * h + dy),
                       new PointF(0.06159674f * w + dx, 0.5996861f * h + dy),
                       new PointF(0.1018309f * w + dx, 0.5606454f * h + dy));
            path.AddBezier(new PointF(0.1018309f * w + dx, 0.5606454f * h + dy),
                       new PointF(0.1470252f * w + dx, 0.516796f * h + dy),
                       new PointF(0.1933785f * w + dx, 0.4800559f * h + dy),
                       new PointF(0.2537384f * w + dx, 0.4483408f * h + dy));
            // CloseFigure seals the Bezier outline as its own figure, apart from the ellipses
            // above.
            path.CloseFigure();
            return path;
        }

        public static GraphicsPath GetDistributionNetwork(RectangleF bounds)
        {
            float dx = bounds.X;
            float dy = bounds.Y;
            float w = bounds.Width;
            float h = bounds.Height;

            GraphicsPath path = new GraphicsPath();
            // Each StartFigure keeps the next lines from being joined to the previous ones, so the
            // path holds four separate open strokes. Because nothing is closed, filling would
            // close each one implicitly; stroking draws them as lines.
            path.StartFigure();
            path.AddLines(new PointF[]
            {
                new PointF(0.2791781f * w + dx, 0f * h + dy),
                new PointF(0f * w + dx, 0.1611854f * h + dy),
                new PointF(0.2779607f * w + dx, 0.3216647f * h + dy),
            });
            // This polyline mirrors the first across the vertical centre line: its x values are
            // one minus the first polyline's x values.
            path.StartFigure();
            path.AddLines(new PointF[]
            {
                new PointF(0.7208219f * w + dx, 0f * h + dy),
                new PointF(1f * w + dx, 0.1611854f * h + dy),
                new PointF(0.7220393f * w + dx, 0.3216647f * h + dy),
            });
            // The two horizontal lines span between the two polylines at two different heights.
            path.StartFigure();
            path.AddLine(0.1395906f * w + dx, 0.08059268f * h + dy, 0.8604125f * w + dx, 0.08059268f * h + dy);
            path.StartFigure();
            path.AddLine(0.1389819f * w + dx, 0.2414266f * h + dy, 0.8610212f * w + dx, 0.2414266f * h + dy);
            return path;
        }

        public static GraphicsPath GetMaterial(RectangleF bounds)
        {
            float dx = bounds.X;
            float dy = bounds.Y;
            float w = bounds.Width;
            float h = bounds.Height;

            GraphicsPath path = new GraphicsPath();
            // AddPolygon adds this six-vertex outline as its own closed figure.
            path.AddPolygon(new PointF[]
            {
                new PointF(1f * w + dx, 0.4330132f * h + dy),
                new PointF(0.7500029f * w + dx, 0.8660265f * h + dy),
                new PointF(0.2499971f * w + dx, 0.8660265f * h + dy),
                new PointF(0f * w + dx, 0.4330132f * h + dy),
                new PointF(0.2499971f * w + dx, 0f * h + dy),
                new PointF(0.7500029f * w + dx, 0f * h + dy),
            });
            // The three inner lines are each started as new figures, so they are not joined to the
            // polygon or to each other.
            path.StartFigure();
            path.AddLine(0.1869783f * w + dx, 0.4753132f * h + dy, 0.3773137f * w + dx, 0.1248616f * h + dy);
            path.StartFigure();
            path.AddLine(0.6190038f * w + dx, 0.1248616f * h + dy, 0.8214257f * w + dx, 0.4753132f * h + dy);
            path.StartFigure();
            path.AddLine(0.2987599f * w + dx, 0.7079427f * h + dy, 0.6975576f * w + dx, 0.7079427f * h + dy);
            return path;
        }

        public static GraphicsPath GetFacility(RectangleF bounds)
        {
            float dx = bounds.X;
            float dy = bounds.Y;
            float w = bounds.Width;
            float h = bounds.Height;

            GraphicsPath path = new GraphicsPath();
            // One ten-vertex polygon; AddPolygon closes it back to the first vertex, so the
            // top-left point does not need repeating.
            path.AddPolygon(new PointF[]
            {
                new PointF(0.1482588f * w + dx, 0f * h + dy),
                new PointF(0f * w + dx, 0.005812133f * h + dy),
                new PointF(0f * w + dx, 1f * h + dy),
                new PointF(0.9883757f * w + dx, 1f * h + dy),
                new PointF(0.9883757f * w + dx, 0.4563953f * h + dy),
                new PointF(0.6947696f * w + dx, 0.665698f * h + dy),
                new PointF(0.6947696f * w + dx, 0.4563953f * h + dy),
                new PointF(0.421517f * w + dx, 0.665698f * h + dy),
                new PointF(0.421517f * w + dx, 0.4563953f * h + dy),
                new PointF(0.1482588f * w + dx, 0.665698f * h + dy),
            });
            return path;
        }
    }
}
