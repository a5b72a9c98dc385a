using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using GarreTix.Common.Geometry;
using GarreTix.Common.Utils;

namespace GarreTix.Common.Drawing {
    public static partial class DrawingUtils {
        /// <summary>
        /// Opaque colours are written as #RRGGBB and the others as #AARRGGBB, joined by commas.
        /// Example: opaque red and half-transparent blue give "#FF0000,#800000FF". An empty input
        /// gives an empty string.
        /// </summary>
        public static string GetColorArrayHexString(IEnumerable<Color> colors) {
            StringBuilder str = new StringBuilder();
            foreach (Color c in colors) {
                str.Append("#");
                if (c.A == 255) {
                    str.Append(string.Format("{0:X2}", c.R));
                    str.Append(string.Format("{0:X2}", c.G));
                    str.Append(string.Format("{0:X2}", c.B));
                } else
                    str.Append(string.Format("{0:X8}", c.ToArgb()));
                str.Append(",");
            }
            // Removes the trailing comma that the loop adds after every colour.
            if (str.Length > 0)
                str.Remove(str.Length - 1, 1);

            return str.ToString();
        }

        public static string GetColorHexString(this Color color) {
            return "#" + (string.Format("{0:X8}", color.ToArgb()));
        }

        /// <summary>
        /// Drops the alpha byte only when it is 255, so the text still reads back to the same
        /// colour.
        /// </summary>
        public static string GetOptimizedColorHexString(Color color) {
            if (color.A == 255)
                return GetColorHexStringWithoutAlpha(color);
            return "#" + (string.Format("{0:X8}", color.ToArgb()));
        }

        public static string GetColorHexStringWithoutAlpha(Color color) {
            return "#" + (string.Format("{0:X2}", color.R)) + (string.Format("{0:X2}", color.G)) + (string.Format("{0:X2}", color.B));
        }

        /// <summary>
        /// Finds the segment that holds half the total length and returns the middle of that
        /// segment, not the exact halfway point. points must hold at least one point, because
        /// points[0] is read without a check.
        /// </summary>
        public static PointF GetCenterOfPolyline(IList<PointF> points) {
            double distance = 0;
            PointF prev = points[0];
            List<double> distances = new List<double>(points.Count);
            distances.Add(0);
            for (int i = 1; i < points.Count; i++) {
                PointF p = points[i];
                distance += new Line(prev, p).GetLength();
                distances.Add(distance);
                prev = p;
            }

            var targetDistance = distance = distance / 2;
            for (int i = 0; i < distances.Count - 1; i++) {
                if (targetDistance > distances[i]) {
                    if (i == distances.Count - 1 || targetDistance < distances[i + 1])
                        return new Line(points[i], points[i + 1]).GetMiddle();
                }
            }
            // Reached when the half-length falls exactly on a vertex or the length is zero.
            return PointF.Empty;
        }

        /// <summary>
        /// Returns the same instance when zoom is 1. Callers that dispose the result must not also
        /// dispose the original font in that case.
        /// </summary>
        public static Font ZoomFont(Font font, float zoom, bool disposeOldFont = false) {
            if (zoom == 1)
                return font;
            Font f = new Font(font.FontFamily, font.Size * zoom, font.Style);
            // The new font is built before the old one is disposed, because its family, size and
            // style are read from it.
            if (disposeOldFont)
                font.Dispose();
            return f;
        }

        /// <summary>
        /// position is a fraction of the total polyline length. Example: segments of 10 and 30 with
        /// position 0.5 give a target of 20, which lands 10 units into the second segment, at its
        /// 0.25 point. subLine receives the segment that was hit, or null for fewer than two
        /// points.
        /// </summary>
        public static PointF GetPointOfPolyline(IList<PointF> points, double position, out Line subLine) {
            if (points.Count == 2) {
                subLine = new Line(points[0], points.Last());
                return Point.Round(subLine.GetPointOfLine((float)position));
            } else if (points.Count > 2) {
                List<Line> lines = new List<Line>(points.Count - 1);
                List<double> distances = new List<double>(points.Count - 1);
                PointF prev = points[0];
                double distance = 0;
                for (int i = 1; i < points.Count; i++) {
                    Line line = new Line(prev, points[i]);
                    double l = line.GetLength();
                    distance += l;
                    distances.Add(distance);
                    lines.Add(line);
                    prev = points[i];
                }

                double targetDistance = distance * position;
                double sum = 0;
                for (int i = 0; i < lines.Count; i++) {
                    double d = distances[i];
                    // distances holds running totals, so the first total above the target marks
                    // the segment, and sum is the length before it.
                    if (targetDistance < d) {
                        float linePosition = (float)((targetDistance - sum) / (d - sum));

                        subLine = lines[i];
                        return Point.Round(subLine.GetPointOfLine(linePosition));
                    }
                    sum = d;
                }
                // Reached when the target is at or past the full length, for example when position
                // is 1 or more. The point is then placed along the last segment from the leftover
                // distance.
                float last = 0;
                if (distances.Last() != 0)
                    last = (float)((targetDistance - sum) / distances.Last());

                subLine = lines.Last();
                return Point.Round(subLine.GetPointOfLine(last));
            } else {
                subLine = null;
                return PointF.Empty;
            }
        }

        public static PointF GetPointOfPolyline(IList<PointF> points, double position) {
            GarreTix.Common.Geometry.Line l = null;
            return GetPointOfPolyline(points, position, out l);
        }

        public static PointF GetPointOfPolylineAbs(IList<PointF> points, int position) {
            if (points.Count == 2) {
                var l = new Line(points[0], points.Last());
                return Point.Round(l.GetPointOfLineAbs(position));
            } else if (points.Count > 2) {
                List<Line> lines = new List<Line>(points.Count - 1);
                PointF prev = points[0];
                for (int i = 1; i < points.Count; i++) {
                    Line line = new Line(prev, points[i]);
                    lines.Add(line);
                    prev = points[i];
                }
                return GetPointOfPolylineAbs(lines, position);
            } else {
                return PointF.Empty;
            }
        }

        /// <summary>
        /// position is an absolute distance in pixels from the start of the first line. Past the
        /// end, it falls through to the last line.
        /// </summary>
        static PointF GetPointOfPolylineAbs(List<Line> lines, int position) {
            var prev = 0.0;
            var next = 0.0;
            for (int i = 0; i < lines.Count; i++) {
                next += lines[i].GetLength();
                if (position < next) {
                    var np = position - prev;
                    return Point.Round(lines[i].GetPointOfLineAbs((float)np));
                } else
                    prev = next;
            }

            var last = 0.0f;
            var ll = lines.Last().GetLength();
            if (ll != 0)
                last = (float)(((double)position - prev) / ll);

            return Point.Round(lines.Last().GetPointOfLine(last));
        }

        /// <summary>
        /// Same as GetPointOfPolylineAbs, but measured from the last point back towards the first.
        /// The segments are rebuilt in reverse order, each pointing backwards.
        /// </summary>
        public static PointF GetPointOfPolylineAbsReverse(IList<PointF> points, int position) {
            if (points.Count == 2) {
                var l = new Line(points.Last(), points[0]);
                return Point.Round(l.GetPointOfLineAbs(position));
            } else if (points.Count > 2) {
                List<Line> lines = new List<Line>(points.Count - 1);
                var prev = points[points.Count - 1];
                for (int i = points.Count - 2; i >= 0; i--) {
                    Line line = new Line(prev, points[i]);
                    lines.Add(line);
                    prev = points[i];
                }
                return GetPointOfPolylineAbs(lines, position);
            } else {
                return PointF.Empty;
            }
        }

        public static PointF GetCenterOfPolyline(List<Point> points) {
            double distance = 0;
            Point prev = points[0];
            List<double> distances = new List<double>(points.Count);
            distances.Add(0);
            for (int i = 1; i < points.Count; i++) {
                Point p = points[i];
                distance += new Line(prev, p).GetLength();
                distances.Add(distance);
                prev = p;
            }

            var targetDistance = distance = distance / 2;
            for (int i = 0; i < distances.Count - 1; i++) {
                if (targetDistance > distances[i]) {
                    if (i == distances.Count - 1 || targetDistance < distances[i + 1])
                        return new Line(points[i], points[i + 1]).GetMiddle();
                }
            }
            return PointF.Empty;
        }

        public static double GetPositionOnLine(Geometry.Line line, PointF point) {
            var o = Math.Pow(line.X1 - point.X, 2) + Math.Pow(line.Y1 - point.Y, 2);
            var h = line.GetLength();
            var pos = o / h;
            return pos;
        }

        /// <summary>
        /// Returns an empty path when the input has no points. The input path is left unchanged.
        /// </summary>
        public static GraphicsPath OffsetAndInflatePath(GraphicsPath path, PointF offset, SizeF size) {
            GraphicsPath res = new GraphicsPath();
            RectangleF bound = path.GetBounds();
            float xs = bound.Width + size.Width;
            float ys = bound.Height + size.Height;

            if (path.PointCount > 0) {
                // PathPoints is cloned so the path's own data is not changed while points are
                // rewritten.
                PointF[] points = (PointF[])path.PathPoints.Clone();

                // A flat path, such as a horizontal or vertical line, would divide by zero on its
                // flat axis. That axis is only offset, and the other axis is still stretched.
                if (bound.Height == 0 || bound.Width == 0) {
                    for (int i = 0; i < points.Length; i++) {
                        if (bound.Width == 0 && bound.Height == 0) {
                            points[i] = new PointF(points[i].X + offset.X, points[i].Y + offset.Y);
                        } else if (bound.Width == 0) {
                            points[i] = new PointF(points[i].X + offset.X, (points[i].Y - bound.Y) / bound.Height * ys + offset.Y + bound.Y);
                        } else if (bound.Height == 0) {
                            points[i] = new PointF((points[i].X - bound.X) / bound.Width * xs + offset.X + bound.X, points[i].Y + offset.Y);
                        }
                    }
                } else {
                    for (int i = 0; i < points.Length; i++) {
                        points[i] = new PointF((points[i].X - bound.X) / bound.Width * xs + offset.X + bound.X, (points[i].Y - bound.Y) / bound.Height * ys + offset.Y + bound.Y);
                    }
                }
                res = new GraphicsPath(points, path.PathTypes);
            }
            return res;
        }

        /// <summary>
        /// Unlike the PointF overload, this one has no guard against zero bounds. The caller must
        /// pass bounds with a non-zero width and height, and results are rounded to whole pixels.
        /// </summary>
        public static Point[] OffsetAndInflatePoints(Point[] points, Point offset, Size size, Rectangle bounds) {
            float xs = bounds.Width + size.Width;
            float ys = bounds.Height + size.Height;

            Point[] res = new Point[points.Length];
            for (int i = 0; i < points.Length; i++) {
                res[i] = Point.Round(new PointF(((float)points[i].X - bounds.X) / bounds.Width * xs + offset.X + bounds.X, ((float)points[i].Y - bounds.Y) / bounds.Height * ys + offset.Y + bounds.Y));
            }

            return res;
        }



        /// <summary>
        /// Each gloss builder returns an empty path for an empty or negative size, so callers can
        /// fill the result without checking it.
        /// </summary>
        public static GraphicsPath GetGlossLeftPath(RectangleF bounds) {
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return new GraphicsPath();
            GraphicsPath gp = new GraphicsPath();
            gp.StartFigure();
            // The curve runs from a third of the way down on the right to seven twelfths down on
            // the left, and the lines then close along the top.
            gp.AddBezier(bounds.Right, bounds.Y + bounds.Height / 3, bounds.Right - bounds.Width / 2, bounds.Y + bounds.Height / 3, bounds.X, bounds.Y + bounds.Height / 3, bounds.X, bounds.Y + bounds.Height / 12f * 7);
            gp.AddLine(bounds.X, bounds.Y + bounds.Height / 12f * 7, bounds.X, bounds.Y);
            gp.AddLine(bounds.X, bounds.Y, bounds.Right, bounds.Y);
            gp.AddLine(bounds.Right, bounds.Y, bounds.Right, bounds.Y + bounds.Height / 3);
            gp.CloseFigure();
            return gp;
        }

        public static GraphicsPath GetGlossRoundedPath(RectangleF bounds) {
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return new GraphicsPath();
            GraphicsPath gp = new GraphicsPath();
            gp.StartFigure();
            // The radius is capped at 10 and at a sixth of the height, so the curved edge stays
            // shallow on tall shapes.
            float radius = Math.Min(10, bounds.Height / 6);
            gp.AddArc(bounds.X, bounds.Y + bounds.Height / 2, bounds.Width, radius * 2, 180, 180);
            gp.AddLine(bounds.X, bounds.Y + bounds.Height / 2 + radius, bounds.X, bounds.Y);
            gp.AddLine(bounds.X, bounds.Y, bounds.Right, bounds.Y);
            gp.AddLine(bounds.Right, bounds.Y, bounds.Right, bounds.Y + bounds.Height / 2 + radius);
            gp.CloseFigure();
            return gp;
        }

        public static GraphicsPath GetGlossFlatPath(RectangleF bounds) {
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return new GraphicsPath();
            GraphicsPath gp = new GraphicsPath();
            // The flat gloss covers the top half of the bounds.
            RectangleF gloss = new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height / 2);
            gp.AddRectangle(gloss);
            return gp;
        }

        public static GraphicsPath GetGlossInclinedPath(RectangleF bounds) {
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return new GraphicsPath();
            GraphicsPath gp = new GraphicsPath();
            gp.StartFigure();
            gp.AddLine(bounds.X, bounds.Y + bounds.Height / 3 * 2, bounds.X, bounds.Y);
            gp.AddLine(bounds.X, bounds.Y, bounds.Right, bounds.Y);
            gp.AddLine(bounds.Right, bounds.Y, bounds.Right, bounds.Y + bounds.Height / 3);
            gp.AddLine(bounds.Right, bounds.Y + bounds.Height / 3, bounds.X, bounds.Y + bounds.Height / 3 * 2);
            gp.CloseFigure();
            return gp;
        }

        public static GraphicsPath GetGlossDiagonalPath(RectangleF bounds) {
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return new GraphicsPath();
            GraphicsPath gp = new GraphicsPath();
            gp.StartFigure();
            gp.AddLine(bounds.X, bounds.Bottom, bounds.X, bounds.Y);
            gp.AddLine(bounds.X, bounds.Y, bounds.Right, bounds.Y);
            gp.AddLine(bounds.Right, bounds.Y, bounds.X, bounds.Right);
            gp.AddLine(bounds.Right, bounds.Y, bounds.X, bounds.Bottom);
            gp.CloseFigure();
            return gp;
        }

        public static PointF[] OffsetPoints(PointF[] points, PointF offset) {
            PointF[] res = new PointF[points.Length];
            for (int i = 0; i < points.Length; i++) {
                res[i] = new PointF(points[i].X + offset.X, points[i].Y + offset.Y);
            }
            return res;
        }

        /// <summary>
        /// Converts a move from oldBounds to newBounds into an offset and a size change for
        /// OffsetAndInflatePoints.
        /// </summary>
        public static PointF[] UpdatePathPoints(PointF[] points, RectangleF oldBounds, RectangleF newBounds) {
            return OffsetAndInflatePoints(points, new PointF(newBounds.X - oldBounds.X, newBounds.Y - oldBounds.Y), new SizeF(newBounds.Width - oldBounds.Width, newBounds.Height - oldBounds.Height), oldBounds);
        }

        /// <summary>
        /// Returns null for null and the same instance for an empty path. Otherwise it returns a
        /// new path that the caller owns.
        /// </summary>
        public static GraphicsPath GetResizedPath(GraphicsPath path, RectangleF oldBounds, RectangleF newBounds) {
            if (path == null)
                return null;
            if (path.PointCount == 0)
                return path;
            else
                return new GraphicsPath(OffsetAndInflatePoints(path.GetPathPoints(), new PointF(newBounds.X - oldBounds.X, newBounds.Y - oldBounds.Y), new SizeF(newBounds.Width - oldBounds.Width, newBounds.Height - oldBounds.Height), oldBounds), path.PathTypes.ToArray());
        }

        /// <summary>
        /// Returns an empty array instead of throwing when the path is null or has no points.
        /// </summary>
        public static PointF[] GetPathPoints(this GraphicsPath graphicsPath) {
            if (graphicsPath == null)
                return new PointF[0];
            if (graphicsPath.PointCount == 0)
                return new PointF[0];
            else
                return graphicsPath.PathPoints.ToArray();
        }

        /// <summary>
        /// Scales in place from oldBounds to newBounds: move to the origin, scale by the ratio of
        /// the sizes, then move to the new origin. The translate must come before the scale, or the
        /// old position would be scaled too.
        /// </summary>
        public static void ResizePath(GraphicsPath path, RectangleF oldBounds, RectangleF newBounds) {
            if (path == null)
                return;
            if (path.PointCount == 0)
                return;

            // A zero oldBounds width or height gives an infinite or NaN factor here, because there
            // is no guard as in OffsetAndInflatePoints.
            SizeF size = new SizeF(newBounds.Width / oldBounds.Width, newBounds.Height / oldBounds.Height);

            Matrix m = new Matrix();
            m.Translate(-oldBounds.X, -oldBounds.Y);
            m.Scale(size.Width, size.Height, MatrixOrder.Append);
            path.Transform(m);

            Matrix m2 = new Matrix();
            m2.Translate(newBounds.X, newBounds.Y, MatrixOrder.Append);
            path.Transform(m2);
        }

        /// <summary>
        /// Maps each point from the old bounds onto bounds grown by size and shifted by offset.
        /// Example: bounds (10,10,20,20), size (20,0) and offset (5,0) give scaleX 40/20 = 2, so X
        /// 20 becomes (20-10)*2+5+10 = 35.
        /// </summary>
        public static PointF[] OffsetAndInflatePoints(PointF[] points, PointF offset, SizeF size, RectangleF bounds) {
            float xs = bounds.Width + size.Width;
            float ys = bounds.Height + size.Height;

            float dX = bounds.Width;
            float dY = bounds.Height;

            float scaleX = xs / dX;
            float scaleY = ys / dY;

            // A zero-width or zero-height bounds makes the division NaN or infinite. Falling back
            // to 1 leaves that axis unscaled, so only the offset moves it.
            if (float.IsNaN(scaleX) || float.IsInfinity(scaleX))
                scaleX = 1;
            if (float.IsNaN(scaleY) || float.IsInfinity(scaleY))
                scaleY = 1;

            PointF[] res = new PointF[points.Length];
            for (int i = 0; i < points.Length; i++) {
                res[i] = new PointF((points[i].X - bounds.X) * scaleX + offset.X + bounds.X, (points[i].Y - bounds.Y) * scaleY + offset.Y + bounds.Y);
            }

            return res;
        }

        public static PointF[] ScaleAndOffsetPoints(PointF[] points, PointF offset, SizeF scale) {
            if (float.IsNaN(scale.Width) || float.IsInfinity(scale.Width))
                scale.Width = 1;
            if (float.IsNaN(scale.Height) || float.IsInfinity(scale.Height))
                scale.Height = 1;

            PointF[] res = new PointF[points.Length];
            for (int i = 0; i < points.Length; i++) {
                res[i] = new PointF(points[i].X * scale.Width + offset.X, points[i].Y * scale.Height + offset.Y);
            }

            return res;
        }

        /// <summary>
        /// The points are enumerated several times, so a lazy sequence is evaluated again on each
        /// pass.
        /// </summary>
        public static RectangleF GetBoundsOfPoints(IEnumerable<PointF> points) {
            if (points.Count() > 0) {
                float x = points.Min(x => x.X);
                float y = points.Min(x => x.Y);
                float right = points.Max(x => x.X);
                float bottom = points.Max(x => x.Y);

                return new RectangleF(x, y, right - x, bottom - y);
            } else
                return RectangleF.Empty;
        }

        /// <summary>
        /// Grows the rectangle around its centre while keeping each side at least minimalSize.
        /// Example: width 4, growth 2, minimum 10 raise the growth to 6, giving width 10 with X
        /// moved left by 3.
        /// </summary>
        public static RectangleF InflateRectangle(this RectangleF rectangle, SizeF size, int minimalSize = 0) {
            if (rectangle.Width + size.Width < minimalSize)
                size.Width = minimalSize - rectangle.Width;
            if (rectangle.Height + size.Height < minimalSize)
                size.Height = minimalSize - rectangle.Height;
            return new RectangleF(rectangle.X - size.Width / 2, rectangle.Y - size.Height / 2, rectangle.Width + size.Width, rectangle.Height + size.Height);
        }

        public static RectangleF GetEllipseBoundsFromCircle(PointF center, float radius) {
            return new RectangleF(center.X - radius, center.Y - radius, radius * 2, radius * 2);
        }

        /// <summary>
        /// Angle 0 points along +Y, down on screen, because sine gives X and cosine gives Y. The
        /// result is rounded to whole pixels.
        /// </summary>
        public static PointF GetPointOnCircle(this PointF centerPoint, float radius, float angleInDegrees) {
            var radAngle = MathUtils.DegreeToRad(angleInDegrees);
            var newPointX = Math.Round(centerPoint.X + radius * Math.Sin(radAngle));
            var newPointY = Math.Round(centerPoint.Y + radius * Math.Cos(radAngle));
            return new PointF((float)newPointX, (float)newPointY);
        }

        /// <summary>
        /// For small angle range
        /// </summary>
        public static float GetEllipseXFromLeft(PointF centerPoint, float halfWidth, float halfHeight, float y) {
            // The ratio is clamped to [-1,1] so that Asin cannot return NaN for a y outside the
            // ellipse. Adding pi picks the left half.
            double angle = Math.Asin(Math.Max(Math.Min((y - centerPoint.Y) / halfHeight, 1), -1)) + Math.PI;
            return (float)(centerPoint.X + halfWidth * Math.Cos(angle));
        }
        /// <summary>
        /// For small angle range
        /// </summary>
        public static float GetEllipseXFromRight(PointF centerPoint, float halfWidth, float halfHeight, float y) {
            double angle = Math.Asin(Math.Max(Math.Min((y - centerPoint.Y) / halfHeight, 1), -1));
            return (float)(centerPoint.X + halfWidth * Math.Cos(angle));
        }
        /// <summary>
        /// For small angle range
        /// </summary>
        public static float GetEllipseYFromTop(PointF centerPoint, float halfWidth, float halfHeight, float x) {
            // Adding pi to the Acos angle flips the sign of the sine, which gives the upper half,
            // at smaller y.
            double angle = Math.Acos(Math.Max(Math.Min((x - centerPoint.X) / halfWidth, 1), -1)) + Math.PI;
            return (float)(centerPoint.Y + halfHeight * Math.Sin(angle));
        }

        public static Color GetBlackShadeColor(Color targetColor, List<Color> otherColors) {
            // Shade is the rounded mean of R, G and B, from 0 to 255. The result is the target
            // shade minus the darkest shade in the list, so it is never negative.
            byte targetShade = (byte)Math.Round((targetColor.R + targetColor.G + targetColor.B) / 3.0f);
            byte minShade = targetShade;
            foreach (var c in otherColors) {
                byte otherShade = (byte)Math.Round((c.R + c.G + c.B) / 3.0f);
                if (otherShade < minShade)
                    minShade = otherShade;
            }
            return Color.FromArgb(targetShade - minShade, targetShade - minShade, targetShade - minShade);
        }

        public static Color GetWhiteShadeColor(Color targetColor, List<Color> otherColors) {
            byte targetShade = (byte)Math.Round((targetColor.R + targetColor.G + targetColor.B) / 3.0f);
            byte maxShade = targetShade;
            foreach (var c in otherColors) {
                byte otherShade = (byte)Math.Round((c.R + c.G + c.B) / 3.0f);
                if (otherShade > maxShade)
                    maxShade = otherShade;
            }
            // maxShade is at least targetShade, so the result stays within 0 to 255. Example:
            // target 100 and brightest 200 give 155.
            int newWhiteShade = targetShade + (255 - maxShade);
            return Color.FromArgb(newWhiteShade, newWhiteShade, newWhiteShade);
        }

        /// <summary>
        /// For small angle range
        /// </summary>
        public static float GetEllipseYFromBottom(PointF centerPoint, float halfWidth, float halfHeight, float x) {
            double angle = Math.Acos(Math.Max(Math.Min((x - centerPoint.X) / halfWidth, 1), -1));
            return (float)(centerPoint.Y + halfHeight * Math.Sin(angle));
        }

        public static PointF GetPointOnEllipseByAngle(PointF centerPoint, float halfWidth, float halfHeight, float angleInDegrees) {
            var radAngle = MathUtils.DegreeToRad(angleInDegrees);
            var newPointX = Math.Round(centerPoint.X + halfWidth * Math.Sin(radAngle));
            var newPointY = Math.Round(centerPoint.Y + halfHeight * Math.Cos(radAngle));
            return new PointF((float)newPointX, (float)newPointY);
        }

        public static PointF GetPointOnEllipseByRadAngle(PointF centerPoint, float halfWidth, float halfHeight, float angleInRad) {
            var newPointX = Math.Round(centerPoint.X + halfWidth * Math.Sin(angleInRad));
            var newPointY = Math.Round(centerPoint.Y + halfHeight * Math.Cos(angleInRad));
            return new PointF((float)newPointX, (float)newPointY);
        }

        /// <summary>
        /// Only the alpha row is scaled, so opacity 0.5 halves each pixel's alpha and leaves the
        /// colour unchanged.
        /// </summary>
        public static void DrawAlphaImage(Graphics g, Image image, Rectangle bounds, float opacity) {
            // create a color matrix object  
            ColorMatrix matrix = new ColorMatrix(new float[][]{  
                new float[]{1, 0, 0, 0, 0}, 
                new float[]{0, 1, 0, 0, 0},  
                new float[]{0, 0, 1, 0, 0},  
                new float[]{0, 0, 0, opacity, 0},  
                new float[]{0, 0, 0, 0, 1}});  

            // create image attributes  
            ImageAttributes attributes = new ImageAttributes();
            attributes.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Default);
            g.DrawImage(image, bounds, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
        }

        /// <summary>
        /// Fits the image inside bounds, keeping its aspect ratio and centring it, and returns the
        /// rectangle it was drawn in. The tighter axis, which has the larger ratio, decides the
        /// scale.
        /// </summary>
        public static Rectangle DrawRatioImage(Graphics g, Image image, Rectangle bounds, bool enlargeEnabled) {
            if (image == null || image.PixelFormat == PixelFormat.Undefined || bounds.Width == 0 || bounds.Height == 0)
                return Rectangle.Empty;
            float xRatio = (float)image.Width / bounds.Width;
            float yRatio = (float)image.Height / bounds.Height;
            float width = 0;
            float height = 0;
            if (xRatio > yRatio) {
                // Without enlargeEnabled, an image smaller than the bounds keeps its own size.
                // Example: 50x20 in 200x100 stays 50x20 and is placed at an offset of (75,40).
                if (xRatio <= 1 && !enlargeEnabled) {
                    width = image.Width;
                    height = image.Height;
                } else {
                    width = image.Width / xRatio;
                    height = image.Height / xRatio;
                }
            } else {
                if (yRatio <= 1 && !enlargeEnabled) {
                    width = image.Width;
                    height = image.Height;
                } else {
                    width = image.Width / yRatio;
                    height = image.Height / yRatio;
                }
            }
            // Centring is truncated to whole pixels, so an odd margin leaves the extra pixel on
            // the right or bottom.
            int x = bounds.X + (int)((bounds.Width - width) / 2);
            int y = bounds.Y + (int)((bounds.Height - height) / 2);
            Rectangle res = new Rectangle(x, y, (int)width, (int)height);
            if (image.PixelFormat != PixelFormat.Undefined && width > 0 && height > 0)
                g.DrawImage(image, res);
            return res;
        }
    }
}
