/*
 * Geometry and drawing helpers for a static class. They fit a size into a target rectangle with
 * alignment, intersect a segment with an ellipse, check coordinates for sane values, and build
 * point lists for rectangles and triangles. They also offset, zoom, center and square rectangles,
 * paint a tiled drop shadow around a rectangle, convert or resize images, draw single borders,
 * split a polyline where it crosses a rectangle's edges, and produce sketch-style outlines. Most
 * methods are pure functions on System.Drawing value types. The drawing methods take a Graphics or
 * IGraphics, and DrawShadow saves and restores its state around its clip and mode changes. The
 * sketch methods turn a GraphicsPath into points and pass them, with the same randomness, shake
 * and accuracy, to GetSketchStroke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using GarreTix.Common.Geometry;
using GarreTix.Common.Utils;
using System.Windows.Forms;

namespace GarreTix.Common.Drawing
{
    public static partial class DrawingUtils
    {
        /// <summary>
        /// Scales originalSize to fit inside targetBounds with its aspect ratio kept, then places
        /// it by alignment. Example: 200x100 into (0,0,100,100) gives ratioWidth 2 and ratioHeight
        /// 1, so both sides are divided by 2 to give 100x50, and MiddleCenter places it at (0,25).
        /// Unlike the float overload, enlargeEnabled has no default here.
        /// </summary>
        public static Rectangle GetBoundsWithinBounds(Size originalSize, Rectangle targetBounds, bool enlargeEnabled, ContentAlignment alignment = ContentAlignment.MiddleCenter)
        {
            // Calculate ratio to resize original image to fit into targetBounds
            float ratioWidth = (float)originalSize.Width / targetBounds.Width;
            float ratioHeight = (float)originalSize.Height / targetBounds.Height;
            float width = 0f;
            float height = 0f;
            // The larger ratio belongs to the side that limits the fit, and dividing both sides by
            // it keeps the shape inside the target on both axes.
            if (ratioWidth > ratioHeight)
            {
                // if image width is smaller than canvas width and enlarging is not allowed, don't enlarge.              
                if (ratioWidth <= 1f && !enlargeEnabled) {
                    width = originalSize.Width;
                    height = originalSize.Height;
                } else {
                    width = originalSize.Width / ratioWidth;
                    height = originalSize.Height / ratioWidth;
                }
            }
            else
            {
                if (ratioHeight <= 1f && !enlargeEnabled) {
                    width = originalSize.Width;
                    height = originalSize.Height;
                } else {
                    width = originalSize.Width / ratioHeight;
                    height = originalSize.Height / ratioHeight;
                }
            }
            
            // The horizontal offset comes from the alignment's column. Right alignment puts the
            // scaled right edge on the target's right edge, and any value outside the nine listed
            // cases is centered.
            int left, top;
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    left = targetBounds.X;
                    break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    left = targetBounds.X + (int)((targetBounds.Width - width) / 2);
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    left = targetBounds.X + (int)(targetBounds.Width - width);
                    break;
                default:
                    left = targetBounds.X + (int)((targetBounds.Width - width) / 2);
                    break;
            }
            // The vertical offset comes from the alignment's row in the same way, and unknown
            // values are centered vertically too.
            switch (alignment)
            {                
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    top = targetBounds.Y;
                    break;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    top = targetBounds.Y + (int)((targetBounds.Height - height) / 2);
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    top = targetBounds.Y + (int)(targetBounds.Height - height);
                    break;
                default:
                    top = targetBounds.Y + (int)((targetBounds.Height - height) / 2);
                    break;
            }
            // The float width and height are truncated toward zero, so 66.7 becomes 66.
            return new Rectangle(left, top, (int)width, (int)height);
        }

        /// <summary>
        /// Float version of the same fit and alignment. The position and size are still cast to int
        /// before the RectangleF is built, so the result always has whole-number coordinates; for
        /// example X = 10.7 contributes 10.
        /// </summary>
        public static RectangleF GetBoundsWithinBounds(SizeF originalSize, RectangleF targetBounds, bool enlargeEnabled = true, ContentAlignment alignment = ContentAlignment.MiddleCenter)
        {
            // Calculate ratio to resize original image to fit into targetBounds
            float ratioWidth = (float)originalSize.Width / targetBounds.Width;
            float ratioHeight = (float)originalSize.Height / targetBounds.Height;
            float width = 0f;
            float height = 0f;
            if (ratioWidth > ratioHeight)
            {
                // if image width is smaller than canvas width and enlarging is not allowed, don't enlarge.              
                if (ratioWidth <= 1f && !enlargeEnabled)
                {
                    width = originalSize.Width;
                    height = originalSize.Height;
                }
                else
                {
                    width = originalSize.Width / ratioWidth;
                    height = originalSize.Height / ratioWidth;
                }
            }
            else
            {
                if (ratioHeight <= 1f && !enlargeEnabled)
                {
                    width = originalSize.Width;
                    height = originalSize.Height;
                }
                else
                {
                    width = originalSize.Width / ratioHeight;
                    height = originalSize.Height / ratioHeight;
                }
            }

            int left, top;
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    left = (int)targetBounds.X;
                    break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    left = (int)targetBounds.X + (int)((targetBounds.Width - width) / 2);
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    left = (int)targetBounds.X + (int)(targetBounds.Width - width);
                    break;
                default:
                    left = (int)targetBounds.X + (int)((targetBounds.Width - width) / 2);
                    break;
            }
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    top = (int)targetBounds.Y;
                    break;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    top = (int)targetBounds.Y + (int)((targetBounds.Height - height) / 2);
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    top = (int)targetBounds.Y + (int)(targetBounds.Height - height);
                    break;
                default:
                    top = (int)targetBounds.Y + (int)((targetBounds.Height - height) / 2);
                    break;
            }
            // Each of the four components was truncated separately, so the fitted size can fall up
            // to one unit short of the target on each axis.
            return new RectangleF(left, top, (int)width, (int)height);
        }

        /// <summary>
        /// Lists the four corners in order top-left, top-right, bottom-right, bottom-left, which is
        /// clockwise when y grows downward.
        /// </summary>
        public static List<PointF> GetRectanglePoints(this RectangleF rect)
        {
            return new List<PointF> 
            {
                rect.Location,
                new PointF(rect.Right, rect.Top),
                new PointF(rect.Right, rect.Bottom),
                new PointF(rect.X, rect.Bottom)
            };
        }

        /// <summary>
        /// Returns just the top-left and bottom-right corners, which together are enough to rebuild
        /// the rectangle.
        /// </summary>
        public static List<PointF> GetRectangleDefiningPoints(RectangleF rect) {
            return new List<PointF> 
            {
                rect.Location,
                new PointF(rect.Right, rect.Bottom)
            };
        }

        /// <summary>
        /// Returns the zero, one or two points where the segment from line.StartPoint to
        /// line.EndPoint meets the ellipse inscribed in ellipseBounds. The result is empty for an
        /// ellipse of zero width or height, or for a zero-length segment.
        /// </summary>
        public static PointF[] GetEllipseLineIntersection(Line line, RectangleF ellipseBounds)
        {            
            // Since scale is true, only parameters in [0,1] survive, so points on the infinite
            // line beyond the segment's ends are dropped.
            bool scale = true;
            PointF p = line.StartPoint;
            PointF p2 = line.EndPoint;
            if (ellipseBounds.Width == 0 || ellipseBounds.Height == 0 || (p.X == p2.X && p.Y == p2.Y))
                return new PointF[0];
            
            // A negative width means the rectangle extends left from X. Moving X to Right and
            // flipping the sign gives the same area with positive size, and the height is handled
            // the same way below.
            if (ellipseBounds.Width < 0)
            {
                ellipseBounds.X = ellipseBounds.Right;
                ellipseBounds.Width = -ellipseBounds.Width;
            }
            if (ellipseBounds.Height < 0)
            {
                ellipseBounds.Y = ellipseBounds.Bottom;
                ellipseBounds.Height = -ellipseBounds.Height;
            }

            // Shifts everything so the ellipse center sits at the origin, where the ellipse is
            // x²/rx² + y²/ry² = 1. The shift is added back when each result point is built.
            float deltaX = ellipseBounds.Left + ellipseBounds.Width / 2;
            float deltaY = ellipseBounds.Top + ellipseBounds.Height / 2;
            ellipseBounds.X -= deltaX;
            ellipseBounds.Y -= deltaY;
            p.X -= deltaX;
            p.Y -= deltaY;
            p2.X -= deltaX;
            p2.Y -= deltaY;
            float semiWidth = ellipseBounds.Width / 2;
            float semiHeight = ellipseBounds.Height / 2;
            // Substituting P(t) = p + t·(p2 − p) into the ellipse equation gives a·t² + b·t + c =
            // 0. Here a is positive because the segment has nonzero length.
            float a = ((p2.X - p.X) * (p2.X - p.X)) / semiWidth / semiWidth + 
                      ((p2.Y - p.Y) * (p2.Y - p.Y)) / semiHeight / semiHeight;
            float b = 2 * p.X * (p2.X - p.X) / semiWidth / semiWidth + 
                      2 * p.Y * (p2.Y - p.Y) / semiHeight / semiHeight;
            float c = p.X * p.X / semiWidth / semiWidth + 
                      p.Y * p.Y / semiHeight / semiHeight - 1;

            List<float> t = new List<float>();
            // Worked example: bounds (0,0,4,2) give center (2,1), rx 2 and ry 1. The segment
            // (0,1)→(4,1) becomes (−2,0)→(2,0), so a = 4, b = −4, c = 0 and d = 16. That gives t =
            // 1 and t = 0, which map to (4,1) and (0,1). An exact zero discriminant counts as a
            // tangent with one point, and a negative one gives none.
            float d = b * b - 4 * a * c;
            if (d == 0) {
                t.Add(-b / 2 / a);
            } else if (d > 0) {
                t.Add((float)((-b + Math.Sqrt(d)) / 2 / a));
                t.Add((float)((-b - Math.Sqrt(d)) / 2 / a));
            }

            List<PointF> result = new List<PointF>();
            foreach (float value in t)
            {
                if (scale == false || (value >= 0 && value <= 1))
                {
                    // Moves the point on the translated segment back into the caller's coordinates
                    // by adding the center shift.
                    float x = p.X + (p2.X - p.X) * value + deltaX;
                    float y = p.Y + (p2.Y - p.Y) * value + deltaY;
                    result.Add(new PointF(x, y));
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// True when the point lies exactly on one of the four edges, corners included. Both the
        /// coordinate match and the span check use exact float comparisons with no tolerance.
        /// </summary>
        public static bool IsPointOnBorder(RectangleF rectangle, PointF point)
        {
            if (point.Y >= rectangle.Y && point.Y <= rectangle.Bottom)
            {
                if (rectangle.X == point.X) return true; 
                if (rectangle.Right == point.X) return true;
            }
            if (point.X >= rectangle.X && point.X <= rectangle.Right)
            {
                if (rectangle.Y == point.Y) return true;
                if (rectangle.Bottom == point.Y) return true;
            }
            return false;
        }

        /// <summary>
        /// Rejects bounds whose location or size is NaN or infinite, or whose absolute value
        /// exceeds MaximalCoordinateValue. A negative width or height passes as long as its
        /// magnitude is within the limit.
        /// </summary>
        public static bool AreCorrectBounds(RectangleF bounds)
        {
            if (float.IsNaN(bounds.Left) ||
                float.IsNaN(bounds.Top) ||
                float.IsNaN(bounds.Width) ||
                float.IsNaN(bounds.Height) ||
                float.IsInfinity(bounds.Left) ||
                float.IsInfinity(bounds.Top) ||
                float.IsInfinity(bounds.Width) ||
                float.IsInfinity(bounds.Height))
                return false;
            if (Math.Abs(bounds.Left) > MaximalCoordinateValue ||
                Math.Abs(bounds.Top) > MaximalCoordinateValue ||
                Math.Abs(bounds.Width) > MaximalCoordinateValue ||
                Math.Abs(bounds.Height) > MaximalCoordinateValue)
                return false;
            return true;
        }

        /// <summary>
        /// Same checks as AreCorrectBounds, applied to both coordinates of a single point.
        /// </summary>
        public static bool IsCorrectPoint(PointF point)
        {
            if (float.IsNaN(point.X) ||
                float.IsNaN(point.Y) ||
                float.IsInfinity(point.X) ||
                float.IsInfinity(point.Y))
                return false;
            if (Math.Abs(point.X) > MaximalCoordinateValue ||
                Math.Abs(point.Y) > MaximalCoordinateValue)
                return false;
            return true;
        }

        /// <summary>
        /// Same NaN and infinity checks, but against a fixed limit of 30000 on each axis instead of
        /// MaximalCoordinateValue.
        /// </summary>
        public static bool IsCorrectScreenPoint(PointF point)
        {
            if (float.IsNaN(point.X) ||
                float.IsNaN(point.Y) ||
                float.IsInfinity(point.X) ||
                float.IsInfinity(point.Y))
                return false;
            if (Math.Abs(point.X) > 30000 ||
                Math.Abs(point.Y) > 30000)
                return false;
            return true;
        }
        /// <summary>
        /// A triangle pointing left, with its apex at the middle of the left edge and its base
        /// along the right edge. Height/2 is integer division, so an odd height puts the apex half
        /// a pixel above true center.
        /// </summary>
        public static Point[] GetLeftTriangle(Rectangle bounds)
        {
            return new[]
                       {
                           new Point(bounds.Right, bounds.Y),
                           new Point(bounds.X, bounds.Y + bounds.Height/2),
                           new Point(bounds.Right, bounds.Bottom)
                       };
        }
        /// <summary>
        /// Mirror of GetLeftTriangle, with the base on the left edge and the apex at the middle of
        /// the right edge.
        /// </summary>
        public static Point[] GetRightTriangle(Rectangle bounds)
        {
            return new[]
                       {
                           new Point(bounds.X, bounds.Y),
                           new Point(bounds.Right, bounds.Y + bounds.Height/2),
                           new Point(bounds.X,bounds.Bottom)
                       };
        }
        /// <summary>
        /// A right triangle with its right angle at the bottom-right corner and its hypotenuse from
        /// the top-right corner to the bottom-left corner.
        /// </summary>
        public static Point[] GetRightBottomTriangle(Rectangle bounds)
        {
            return new[]
                       {
                           new Point(bounds.Right, bounds.Bottom),
                           new Point(bounds.Right, bounds.Y),
                           new Point(bounds.X, bounds.Bottom)
                       };
        }
        /// <summary>
        /// The apex is at the middle of the top edge and the base runs along the bottom edge, with
        /// Width/2 truncated for odd widths.
        /// </summary>
        public static Point[] GetTopTriangle(Rectangle bounds)
        {
            return new[]
                       {
                           new Point(bounds.X, bounds.Bottom),
                           new Point(bounds.X +bounds.Width/2, bounds.Y),
                           new Point(bounds.Right, bounds.Bottom)
                       };
        }
        /// <summary>
        /// The apex is at the middle of the bottom edge and the base runs along the top edge.
        /// </summary>
        public static Point[] GetBottomTriangle(Rectangle bounds)
        {
            return new[]
                       {
                           new Point(bounds.X, bounds.Y),
                           new Point(bounds.X + bounds.Width/2, bounds.Bottom),
                           new Point(bounds.Right,bounds.Y)
                       };
        }

        /// <summary>
        /// Every OffsetPoint overload adds the offset component by component. The overloads that
        /// mix Point and PointF return PointF, so no fractional part is lost.
        /// </summary>
        public static Point OffsetPoint(Point point, Point offset) {
            return new Point(point.X + offset.X, point.Y + offset.Y);
        }

        public static PointF OffsetPoint(Point point, PointF offset) {
            return new PointF(point.X + offset.X, point.Y + offset.Y);
        }

        public static PointF OffsetPoint(PointF point, PointF offset) {
            return new PointF(point.X + offset.X, point.Y + offset.Y);
        }

        public static PointF OffsetPoint(PointF point, Point offset) {
            return new PointF(point.X + offset.X, point.Y + offset.Y);
        }

        public static PointF OffsetPoint(PointF point, float x, float y) {
            return new PointF(point.X + x, point.Y + y);
        }

        public static Point OffsetPoint(Point point, int x, int y) {
            return new Point(point.X + x, point.Y + y);
        }

        /// <summary>
        /// Multiplies both the location and the size by zoom, which scales about the origin (0,0),
        /// not about the rectangle's center.
        /// </summary>
        public static RectangleF ZoomRectangle(RectangleF rectangle, float zoom) {
            return new RectangleF(
                rectangle.X * zoom,
                rectangle.Y * zoom,
                rectangle.Width * zoom,
                rectangle.Height * zoom);
        }

        /// <summary>
        /// Integer version. The scaled rectangle is rounded by Rectangle.Round; for example
        /// (2,2,10,10) at 1.3 becomes (2.6,2.6,13,13) and then (3,3,13,13).
        /// </summary>
        public static Rectangle ZoomRectangle(Rectangle rectangle, float zoom) {
            return Rectangle.Round(new RectangleF(
                rectangle.X * zoom,
                rectangle.Y * zoom,
                rectangle.Width * zoom,
                rectangle.Height * zoom));
        }

        /// <summary>
        /// Wraps the GDI+ Graphics in GdiGraphics so both kinds of caller share the IGraphics
        /// implementation.
        /// </summary>
        public static void DrawShadow(Graphics g, RectangleF bounds) {
            DrawShadow(new GdiGraphics(g), bounds);
        }

        /// <summary>
        /// Paints a shadow from eight images: four 50-unit corners, plus top, bottom, left and
        /// right strips tiled in 50-unit steps. The shadow starts 15 units left of and above
        /// bounds. The right and bottom pieces start 26 units inside the right and bottom edges, so
        /// they reach 24 units past them. An empty rectangle draws nothing.
        /// </summary>
        public static void DrawShadow(IGraphics g, RectangleF bounds)
        {
            if (bounds.IsEmpty)
                return;
            
            // Bounds are rounded to whole pixels first so that every tile and clip edge below
            // starts on an integer position.
            bounds = Rectangle.Round(bounds);

            // The state saved here is restored at the end, which hands the caller back its own
            // pixel offset and interpolation modes. Each SetClip below is paired with a ResetClip
            // before the next piece is drawn.
            GraphicsState state = g.Save();
            g.PixelOffsetMode = PixelOffsetMode.Half;
            g.InterpolationMode = InterpolationMode.NearestNeighbor;

            // top left
            float width = 50;
            float left = bounds.X - 15;
            float right = bounds.Right - 26;
            float top = bounds.Y - 15;
            float height = width;

            // The corner's clip stops at the rectangle's center on both axes, so on a small
            // rectangle a corner image cannot spill into the opposite half.
            g.SetClip(RectangleF.FromLTRB(left, top, bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2));
            g.DrawImage(topLeftShadow, new RectangleF(left, top, width, height));
            g.ResetClip();

            // top
            float newLeft = Math.Min(left + width, bounds.X + bounds.Width / 2);
            RectangleF rectTop = new RectangleF(newLeft, top, right - newLeft, height);
            g.SetClip(rectTop);
            // Tiles are drawn full size, and the clip set above cuts off whatever the last tile
            // draws past the strip's end.
            for (float x = rectTop.X; x < rectTop.Right; x += width)
                g.DrawImage(topShadow, x, rectTop.Y, width, rectTop.Height);
            g.ResetClip();

            // top right
            g.SetClip(RectangleF.FromLTRB(bounds.X + bounds.Width / 2, top, right + width, bounds.Y + bounds.Height / 2));
            g.DrawImage(topRightShadow, new RectangleF(right, top, width, height));
            g.ResetClip();

            // bottom left
            float newBottom = bounds.Bottom - 26;
            float newHeight = width;
            g.SetClip(RectangleF.FromLTRB(left, bounds.Y + bounds.Height / 2, bounds.X + bounds.Width / 2, newBottom + width));
            g.DrawImage(bottomLeftShadow, new RectangleF(left, newBottom, width, newHeight));
            g.ResetClip();

            // bottom
            RectangleF rectBottom = new RectangleF(newLeft, newBottom, right - newLeft, newHeight);
            g.SetClip(rectBottom);
            for (float x = rectBottom.X; x < rectBottom.Right; x += width)
                g.DrawImage(bottomShadow, x, rectBottom.Y, width, rectBottom.Height);
            g.ResetClip();

            // bottom right
            g.SetClip(RectangleF.FromLTRB(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2, right + width, newBottom + width));
            g.DrawImage(bottomRightShadow, new RectangleF(right, newBottom, width, newHeight));
            g.ResetClip();

            // left
            float newTop = Math.Min(height + top, bounds.Y + bounds.Height / 2);
            float rectHeight = newBottom - newTop;
            RectangleF rectLeft = new RectangleF(left, newTop, width, rectHeight);
            g.SetClip(rectLeft);
            for (float y = rectLeft.Y; y < rectLeft.Bottom; y += width)
                g.DrawImage(leftShadow, rectLeft.X, y, rectLeft.Width, width);
            g.ResetClip();

            // right
            RectangleF rectRight = new RectangleF(right, newTop, width, rectHeight);
            g.SetClip(rectRight);
            for (float y = rectRight.Y; y < rectRight.Bottom; y += width)
                g.DrawImage(rightShadow, rectRight.X, y, rectRight.Width, width);
            g.ResetClip();

            // Restoring the state also brings back the caller's original clip after the ResetClip
            // calls.
            g.Restore(state);
        }

        /// <summary>
        /// Returns a new bitmap of the same size in which each output R, G and B is 0.3·R + 0.59·G
        /// + 0.11·B of the source, while alpha passes through unchanged. For example, pure red 255
        /// becomes a gray near 76. The caller owns the returned bitmap.
        /// </summary>
        public static Bitmap ConvertToGrayScale(Image image)
        {
            Bitmap result = new Bitmap(image.Width, image.Height);
            using (Graphics g = Graphics.FromImage(result))
            {
                ColorMatrix grayScaleMatrix = new ColorMatrix(new float[][]
                 {
                     new float[] {0.3f, 0.3f, 0.3f, 0, 0},
                     new float[] {0.59f, 0.59f, 0.59f, 0, 0},
                     new float[] {0.11f, 0.11f, 0.11f, 0, 0},
                     new float[] {0, 0, 0, 1, 0},
                     new float[] {0, 0, 0, 0, 1}
                 });
                ImageAttributes attributes = new ImageAttributes();
                attributes.SetColorMatrix(grayScaleMatrix);
                g.DrawImage(image,
                            new Rectangle(0, 0, image.Width, image.Height),
                            0, 0, image.Width, image.Height,
                            GraphicsUnit.Pixel, attributes);
                // Returning inside the using block disposes the Graphics, but not the bitmap that
                // it drew into.
                return result;
            }
        }

        /// <summary>
        /// Shrinks bounds by the padding on each side, since Horizontal is Left + Right and
        /// Vertical is Top + Bottom. Padding larger than the bounds yields a negative width or
        /// height, which is not clamped.
        /// </summary>
        public static RectangleF GetInnerBounds(RectangleF bounds, Padding padding)
        {
            return new RectangleF(
                bounds.X + padding.Left,
                bounds.Y + padding.Top,
                bounds.Width - padding.Horizontal,
                bounds.Height - padding.Vertical);
        }

        /// <summary>
        /// The square that circumscribes a circle: its top-left corner is one radius up and left of
        /// the center, and each side is 2·radius.
        /// </summary>
        public static RectangleF GetCircleBounds(PointF center, float radius)
        {
            return new RectangleF(center.X - radius, center.Y - radius, radius * 2, radius * 2);
        }

        /// <summary>
        /// The largest square that fits in bounds, centered along the longer side.
        /// </summary>
        public static RectangleF GetSquareBounds(RectangleF bounds)
        {
            float size = Math.Min(bounds.Width, bounds.Height);
            return new RectangleF(
                bounds.X + (bounds.Width - size) / 2, 
                bounds.Y + (bounds.Height - size) / 2, 
                size,
                size);
        }

        /// <summary>
        /// Integer version, where the centering offset is truncated. For example, 10x7 gives size 7
        /// and an X offset of 3/2 = 1.
        /// </summary>
        public static Rectangle GetSquareBounds(Rectangle bounds)
        {
            int size = Math.Min(bounds.Width, bounds.Height);
            return new Rectangle(
                bounds.X + (bounds.Width - size) / 2,
                bounds.Y + (bounds.Height - size) / 2,
                size,
                size);
        }

        /// <summary>
        /// A square of the given size centered on center.
        /// </summary>
        public static RectangleF GetSquareBounds(PointF center, float size)
        {
            return new RectangleF(center.X - size / 2, center.Y - size / 2, size, size);
        }

        /// <summary>
        /// size/2 is truncated, so an odd size sits one pixel off center. For example, size 5 at
        /// (10,10) gives (8,8,5,5), which covers 8 to 12.
        /// </summary>
        public static Rectangle GetSquareBounds(Point center, int size)
        {
            return new Rectangle(center.X - size / 2, center.Y - size / 2, size, size);
        }

        /// <summary>
        /// The axis-aligned bounding box of all points across all polygons. With no points at all
        /// it returns RectangleF.Empty, and a single point gives a zero-size box at that point.
        /// </summary>
        public static RectangleF GetBoundsOfPolygons(this IList<PointF[]> polygons)
        {
            PointF[] points = polygons.SelectMany(x => x).ToArray();
            
            if (points.Count() > 0)
            {
                float minX = points.Min(x => x.X);
                float minY = points.Min(x => x.Y);
                float maxX = points.Max(x => x.X);
                float maxY = points.Max(x => x.Y);
                return new RectangleF(minX, minY, maxX - minX, maxY - minY);
            }

            return RectangleF.Empty;
        }

        /// <summary>
        /// The exact float center of the rectangle.
        /// </summary>
        public static PointF GetCenter(this RectangleF rect) {
            return new PointF(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
        }

        /// <summary>
        /// Integer center, where Width/2 and Height/2 are truncated. For example, (0,0,5,5) gives
        /// (2,2).
        /// </summary>
        public static Point GetCenter(this Rectangle rect) {
            return new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
        }

        public static float GetCenterX(this RectangleF rect) {
            return rect.X + rect.Width / 2;
        }

        public static float GetCenterY(this RectangleF rect) {
            return rect.Y + rect.Height / 2;
        }

        public static int GetCenterX(this Rectangle rect) {
            return rect.X + rect.Width / 2;
        }

        public static int GetCenterY(this Rectangle rect) {
            return rect.Y + rect.Height / 2;
        }

        /// <summary>
        /// Draws image onto a new 32-bit ARGB bitmap of exactly size, using bicubic interpolation.
        /// With preserveRatio the drawing is passed to DrawRatioImage over the whole canvas;
        /// without it the image is stretched to fill. The caller owns the returned bitmap.
        /// </summary>
        public static Bitmap ResizeImage(Image image, Size size, bool preserveRatio) {
            Bitmap newImage = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(newImage);
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            if (preserveRatio) {
                DrawRatioImage(g, image, new Rectangle(0, 0, size.Width, size.Height), true);
            } else {
                g.DrawImage(image, new Rectangle(0, 0, size.Width, size.Height));
            }
            return newImage;
        }

        /// <summary>
        /// The pen is centered on its line, so moving it in by half its width keeps the stroke
        /// inside bounds. For example, width 2 at X = 10 draws at x = 11, covering 10 to 12. A
        /// zero-width pen returns without drawing.
        /// </summary>
        public static void DrawLeftBorder(IGraphics g, Pen pen, RectangleF bounds) {
            if (pen.Width == 0)
                return;
            g.DrawLine(pen, bounds.X + pen.Width / 2, bounds.Y, bounds.X + pen.Width / 2, bounds.Bottom);
        }

        /// <summary>
        /// Right-edge version: the line sits at Right − width/2 + 1. For example, width 2 and Right
        /// = 50 give x = 50.
        /// </summary>
        public static void DrawRightBorder(IGraphics g, Pen pen, RectangleF bounds) {
            if (pen.Width == 0)
                return;
            g.DrawLine(pen, bounds.Right - pen.Width / 2 + 1, bounds.Y, bounds.Right - pen.Width / 2 + 1, bounds.Bottom);
        }

        /// <summary>
        /// Top-edge version of DrawLeftBorder: the line is moved down by half the pen width.
        /// </summary>
        public static void DrawTopBorder(IGraphics g, Pen pen, RectangleF bounds) {
            if (pen.Width == 0)
                return;
            g.DrawLine(pen, bounds.X, bounds.Y + pen.Width / 2, bounds.Right, bounds.Y + pen.Width / 2);
        }

        /// <summary>
        /// Bottom-edge version of DrawRightBorder: the line sits at Bottom − width/2 + 1.
        /// </summary>
        public static void DrawBottomBorder(IGraphics g, Pen pen, RectangleF bounds) {
            if (pen.Width == 0)
                return;
            g.DrawLine(pen, bounds.X, bounds.Bottom - pen.Width / 2 + 1, bounds.Right, bounds.Bottom - pen.Width / 2 + 1);
        }

        /// <summary>
        /// The four edges in order: left (bottom to top), top (left to right), right (top to
        /// bottom), bottom (right to left). Each edge ends where the next one starts.
        /// </summary>
        public static List<Line> GetRectangleLines(RectangleF rectangle) {
            return new List<Line>() { 
                new Line(rectangle.X, rectangle.Bottom, rectangle.X, rectangle.Y),
                new Line(rectangle.X, rectangle.Y, rectangle.Right, rectangle.Y),
                new Line(rectangle.Right, rectangle.Y, rectangle.Right, rectangle.Bottom),
                new Line(rectangle.Right, rectangle.Bottom, rectangle.X, rectangle.Bottom),
            };
        }

        /// <summary>
        /// Walks each segment of the polyline and tests it against every rectangle edge, and each
        /// intersection found flips intersects. The points up to the first crossing go into
        /// outside. At each even-numbered crossing, inside is cleared and restarted from that
        /// crossing, so inside ends up holding the path from the last such crossing to the end.
        /// Points between an odd and the next even crossing are not kept. An empty polyline makes
        /// First throw.
        /// </summary>
        public static List<Polyline> SplitPolyline(IEnumerable<PointF> polyline, RectangleF rectangle) {
            List<Line> lines = GetRectangleLines(rectangle);
            Polyline outside = new Polyline();
            Polyline inside = new Polyline();
            bool intersects = false;
            bool isDiscardingInside = true;
            PointF prev = polyline.First();
            outside.Add(prev);
            foreach (PointF point in polyline.Skip(1)) {
                Line current = new Line(prev, point);
                // Intersections within one segment are handled in the edge order of
                // GetRectangleLines, not by their distance along the segment.
                foreach (Line line in lines) {
                    PointF? intersection = GetLinesIntersection(current, line);
                    if (intersection.HasValue) {
                        intersects = !intersects;
                        if (!intersects) {
                            isDiscardingInside = false;                            
                            inside.Clear();
                        }
                        if (isDiscardingInside)
                            outside.Add(intersection.Value);
                        else
                            inside.Add(intersection.Value);
                    }
                }
                // A point is kept only while intersects is false. Once the path has crossed an odd
                // number of times, points are skipped until the next crossing.
                if (!intersects) {
                    if (isDiscardingInside)
                        outside.Add(point);
                    else
                        inside.Add(point);
                }
                prev = point;
            }
            
            // Avoids a missing 1px line in some cases.
            // Swap the last point with the first one of the inside line.
            if (inside.Points.Count > 1) {
                // Compares the length of outside's last step with the distance from inside's
                // second point to outside's last point. If the last step is longer, outside's last
                // point and inside's first point trade places.
                if (MathUtils.GetPointDistance(outside.Points[outside.Points.Count - 2], outside.Points.Last()) >
                   MathUtils.GetPointDistance(inside.Points[1], outside.Points.Last())) {
                    PointF temp = outside.Points[outside.Points.Count - 1];
                    outside.Points[outside.Points.Count - 1] = inside.Points[0];
                    inside.Points[0] = temp;
                }
            }

            // Since outside always holds at least the first point, the result has one or two
            // polylines, with outside first.
            List<Polyline> result = new List<Polyline>();
            if (outside.Points.Count > 0)
                result.Add(outside);
            if (inside.Points.Count > 0)
                result.Add(inside);
            return result;
        }        

        /// <summary>
        /// Draws a cardinal curve through the jittered outline points that GetSketchEllipsePath
        /// produces.
        /// </summary>
        public static void DrawSketchEllipse(IGraphics g, Pen pen, RectangleF bounds, int randomness = -1, float shake = 0.08f, float accuracy = 0.15f) {
            g.DrawCurve(pen, GetSketchEllipsePath(bounds, randomness, shake, accuracy));
        }

        /// <summary>
        /// Pie version of DrawSketchEllipse, drawn through the points from GetSketchPiePath.
        /// </summary>
        public static void DrawSketchPie(IGraphics g, Pen pen, RectangleF bounds, float startAngle, float sweepAngle, int randomness = -1, float shake = 0.08f, float accuracy = 0.15f) {
            g.DrawCurve(pen, GetSketchPiePath(bounds, startAngle, sweepAngle, randomness, shake, accuracy));
        }

        /// <summary>
        /// Uses the path's points as they are, without flattening. For a path with curves, that
        /// means Bezier control points are passed in along with the points on the curve.
        /// </summary>
        public static PointF[] GetSketchPath(GraphicsPath path, int randomness = -1, float shake = 0.08f, float accuracy = 0.15f) {
            RectangleF bounds = path.GetBounds();
            return GetSketchStroke(path.PathPoints, bounds, randomness, shake, accuracy);
        }

        /// <summary>
        /// Flatten turns the ellipse's Bezier curves into line segments, so the points lie on the
        /// outline. They are read before the using block disposes the path.
        /// </summary>
        public static PointF[] GetSketchEllipsePath(RectangleF bounds, int randomness = -1, float shake = 0.08f, float accuracy = 0.15f) {
            using (GraphicsPath path = new GraphicsPath()) {
                path.AddEllipse(bounds);
                path.Flatten();
                return GetSketchStroke(path.PathPoints, bounds, randomness, shake, accuracy);
            }
        }

        /// <summary>
        /// AddPie adds the arc plus the two straight lines to the center, so the sketch outline
        /// includes both radii.
        /// </summary>
        public static PointF[] GetSketchPiePath(RectangleF bounds, float startAngle, float sweepAngle, int randomness = -1, float shake = 0.08f, float accuracy = 0.15f) {
            using (GraphicsPath path = new GraphicsPath()) {
                path.AddPie(bounds.X, bounds.Y, bounds.Width, bounds.Height, startAngle, sweepAngle);
                path.Flatten();
                return GetSketchStroke(path.PathPoints, bounds, randomness, shake, accuracy);
            }
        }
    }
}
