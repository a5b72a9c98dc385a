/*
 * Gives shapes a hand-drawn "sketch" look and hosts assorted geometry, colour and layout helpers.
 * For sketches, a shape's outline becomes a polyline, and GetSketchStroke walks it in short random
 * steps, turning each step by a small random angle. The Draw and Fill wrappers then hand the
 * resulting points to IGraphics curve, closed-curve or path calls. A randomness of -1 seeds from
 * the clock, so each call looks different; any other seed repeats the same wobble for the same
 * input. The rectangle, colour and intersection helpers share no state and return new values
 * rather than changing their arguments.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using Math = System.Math;

namespace GarreTix.Common.Drawing;

public static partial class DrawingUtils
{
    /// <summary>
    /// The first corner is repeated as the fifth point so the stroke returns to where it began.
    /// </summary>
    public static PointF[] GetSketchRectanglePath(RectangleF bounds, int randomness = -1, float shake = 0.08f,
        float accuracy = 0.15f)
    {
        return GetSketchStroke(new[]
        {
            new PointF(bounds.X, bounds.Y),
            new PointF(bounds.Right, bounds.Y),
            new PointF(bounds.Right, bounds.Bottom),
            new PointF(bounds.X, bounds.Bottom),
            new PointF(bounds.X, bounds.Y)
        }, bounds, randomness, shake, accuracy);
    }

    /// <summary>
    /// Builds the same closed five-point outline as GetSketchRectanglePath but strokes it instead
    /// of returning it.
    /// </summary>
    public static void DrawSketchRectangle(IGraphics g, Pen pen, RectangleF bounds, int randomness = -1,
        float shake = 0.08f, float accuracy = 0.15f)
    {
        var points = new[]
        {
            new PointF(bounds.X, bounds.Y),
            new PointF(bounds.Right, bounds.Y),
            new PointF(bounds.Right, bounds.Bottom),
            new PointF(bounds.X, bounds.Bottom),
            new PointF(bounds.X, bounds.Y)
        };

        DrawSketchStroke(g, pen, points, bounds, randomness, shake, accuracy);
    }

    /// <summary>
    /// Unlike the fill methods, this uses an open curve, so a closed shape only looks closed if its
    /// first and last points match.
    /// </summary>
    public static void DrawSketchStroke(IGraphics g, Pen pen, PointF[] points, RectangleF bounds, int randomness = -1,
        float shake = 0.08f, float accuracy = 0.15f)
    {
        g.DrawCurve(pen, GetSketchStroke(points, bounds, randomness, shake, accuracy));
    }

    /// <summary>
    /// Returns the input array itself when it is null or has fewer than two points, so callers may
    /// get back exactly what they passed in.
    /// </summary>
    public static PointF[] GetSketchStroke(PointF[] points, RectangleF bounds, int randomness = -1, float shake = 0.08f,
        float accuracy = 0.15f)
    {
        if (points == null || points.Length < 2) return points;

        using (var graphicsPath = new GraphicsPath())
        {
            graphicsPath.AddLines(points);

            if (bounds.Width == 0) bounds.Width = 1;
            if (bounds.Height == 0) bounds.Height = 1;
            RandomizePositions(GetRectanglePoints(bounds).ToArray(),
                (int)(Math.Min(bounds.Width, bounds.Height) * (1 - Math.Min(1, accuracy))), randomness);

            // From here on the walk uses the path's point array; the original array is no longer
            // read.
            points = graphicsPath.PathPoints;

            var result = new List<PointF>();

            // Ticks is never negative, and the modulo keeps the seed below int.MaxValue, so the
            // cast to int cannot overflow.
            if (randomness == -1) randomness = (int)(DateTime.Now.Ticks % 2147483647);

            var random = new Random(randomness);

            // nextPointAt is the distance along the whole polyline at which the current segment
            // starts. lastEndPointAt is the distance of the last point emitted. Both add up across
            // segments, so steps carry over from one segment to the next.
            var nextPointAt = 0;
            var lastEndPointAt = 0;
            var thisPositionAt = 0;
            float diff = 0;
            var diffRandomAmount = 0;

            var lastPoint = points[0];
            result.Add(lastPoint);

            for (var i = 0; i < points.Length - 1; i++)
            {
                var line = new Geometry.Line(points[i], points[i + 1]);

                // Lengths are truncated to whole units, so a segment shorter than one unit has
                // length 0 and adds no points.
                var lineLength = (int)line.GetLength();
                while (thisPositionAt < nextPointAt + lineLength)
                {
                    // Each step moves 0 to 39 units further along the outline, because Next(40)
                    // excludes 40.
                    diffRandomAmount = random.Next(40);
                    thisPositionAt = lastEndPointAt + diffRandomAmount;
                    // diff lies in [0, shake). On the next lines it is centred around zero.
                    diff = (float)(shake * random.NextDouble());


                    // Clamping to the segment end places a point exactly on every corner before
                    // the walk moves to the next segment.
                    if (thisPositionAt - nextPointAt > lineLength) thisPositionAt = nextPointAt + lineLength;

                    var endPoint = line.GetPointOfLineAbs(thisPositionAt - nextPointAt);

                    // The chord starts at the previous jittered point but aims at a point on the
                    // original segment, so each step's turn is corrected by the next one instead
                    // of adding up.
                    var newLine = new Geometry.Line(lastPoint, endPoint);
                    var angle = newLine.GetAngleInRad();

                    // The turn lies in [-pi*shake/2, pi*shake/2). With the default shake of 0.08
                    // that is up to about 0.126 rad, roughly 7.2 degrees, either way.
                    angle += Math.PI * (diff - shake / 2);

                    var newLineLength = (int)newLine.GetLength();

                    // The turned chord is rebuilt from its start with the truncated length, and
                    // both coordinates are truncated to whole numbers.
                    var newX = (int)(newLine.X1 + Math.Sin(angle) * newLineLength);
                    var newY = (int)(newLine.Y1 + Math.Cos(angle) * newLineLength);

                    endPoint.X = (float)newX;
                    endPoint.Y = (float)newY;

                    result.Add(endPoint);

                    lastPoint = endPoint;

                    lastEndPointAt = thisPositionAt;
                }

                nextPointAt += lineLength;
            }

            // If every segment was shorter than one unit, the start point is repeated so callers
            // still receive two points.
            if (result.Count == 1) result.Add(lastPoint);

            return result.ToArray();
        }
    }

    /// <summary>
    /// Moves each point by -max/2 + Next(max) on each axis, with integer division. For max 10 the
    /// shift is in [-5, 4]. A max of 0 leaves points in place, and a negative max makes Random.Next
    /// throw. The same seed always gives the same shifts.
    /// </summary>
    public static PointF[] RandomizePositions(PointF[] points, int max, int randomness)
    {
        var random = new Random(randomness);
        var newPoints = new List<PointF>();

        foreach (var p in points)
            newPoints.Add(new PointF(p.X + -max / 2 + random.Next(max), p.Y + -max / 2 + random.Next(max)));

        return newPoints.ToArray();
    }

    /// <summary>
    /// Fills the jittered rectangle outline as a closed curve, so the fill edge matches what
    /// DrawSketchRectangle strokes only when both use the same seed and settings.
    /// </summary>
    public static void FillSketchRectangle(IGraphics g, Brush brush, RectangleF bounds, int randomness = -1,
        float shake = 0.08f, float accuracy = 0.15f)
    {
        g.FillClosedCurve(brush, GetSketchRectanglePath(bounds, randomness, shake, accuracy));
    }

    /// <summary>
    /// The points are jittered as an open stroke and then filled as a closed curve, which joins the
    /// last point back to the first.
    /// </summary>
    public static void FillSketchPolygon(IGraphics g, Brush brush, PointF[] points, RectangleF bounds,
        int randomness = -1, float shake = 0.08f,
        float accuracy = 0.15f)
    {
        g.FillClosedCurve(brush, GetSketchStroke(points, bounds, randomness, shake, accuracy));
    }

    public static void FillSketchEllipse(IGraphics g, Brush brush, RectangleF bounds, int randomness = -1,
        float shake = 0.08f, float accuracy = 0.15f)
    {
        g.FillClosedCurve(brush, GetSketchEllipsePath(bounds, randomness, shake, accuracy));
    }

    public static void FillSketchPie(IGraphics g, Brush brush, RectangleF bounds, float startAngle, float sweepAngle,
        int randomness = -1, float shake = 0.08f,
        float accuracy = 0.15f)
    {
        g.FillClosedCurve(brush, GetSketchPiePath(bounds, startAngle, sweepAngle, randomness, shake, accuracy));
    }

    /// <summary>
    /// Each subpath is jittered on its own but with the same seed. Closed subpaths with more than
    /// two jittered points become closed curves; all others become open curves. The caller owns the
    /// returned path.
    /// </summary>
    public static GraphicsPath ConvertToSketchPath(GraphicsPath path, int randomnessNumber, float shake, float accuracy,
        bool flatten = false)
    {
        var newPath = new GraphicsPath();
        var iterator = new GraphicsPathIterator(path);

        for (var i = 0; i < iterator.SubpathCount; i++)
        {
            var isClosed = false;
            using (var subPath = new GraphicsPath())
            {
                iterator.NextSubpath(subPath, out isClosed);

                // Flattening turns Bezier parts into line segments first, so GetSketchPath
                // receives points that lie on the drawn outline rather than control points.
                if (flatten) subPath.Flatten();

                var result = GetSketchPath(subPath, randomnessNumber, shake, accuracy);

                if (isClosed && result.Length > 2)
                    newPath.AddClosedCurve(result);
                else
                    newPath.AddCurve(result);
            }
        }

        return newPath;
    }

    public static void FillSketchPath(IGraphics g, Brush brush, GraphicsPath path, int randomnessNumber, float shake,
        float accuracy)
    {
        // An empty path is skipped before any sketch path is built.
        if (path.PointCount == 0) return;

        g.FillPath(brush, ConvertToSketchPath(path, randomnessNumber, shake, accuracy));
    }

    public static void DrawSketchPath(IGraphics g, Pen pen, GraphicsPath path, int randomnessNumber, float shake,
        float accuracy)
    {
        // An empty path is skipped here too, so no empty sketch path reaches DrawPath.
        if (path.PointCount == 0) return;

        g.DrawPath(pen, ConvertToSketchPath(path, randomnessNumber, shake, accuracy));
    }

    /// <summary>
    /// Draws three dots in a row. The dot size is width/6, capped at half the height, and the row
    /// of dot, gap, dot, gap, dot spans five dot sizes and is centred. Example: bounds 60x20 give
    /// size 10 and dots starting at X+5, X+25 and X+45.
    /// </summary>
    public static void DrawEllipsis(IGraphics g, Brush brush, RectangleF bounds)
    {
        var height = bounds.Width / 6;
        var h = bounds.Height / 2;

        if (height > h) height = h;

        var r = new RectangleF(bounds.X + (bounds.Width - height * 5) / 2,
            bounds.Y + (bounds.Height - height) / 2, height, height);
        g.FillEllipse(brush, r);
        r.Offset(height * 2, 0);
        g.FillEllipse(brush, r);
        r.Offset(height * 2, 0);
        g.FillEllipse(brush, r);
    }

    /// <summary>
    /// Draws two squares and a downward triangle stacked vertically. The square side is half the
    /// width, rounded. The step h is height/7, rounded, and never larger than the side. Example:
    /// 14x28 gives side 7 and h 4, with shapes at Y+0.5, Y+8.5 and Y+16.5.
    /// </summary>
    public static void DrawToolbarEllipsis(IGraphics g, Brush brush, RectangleF bounds)
    {
        var height = (float)Math.Round(bounds.Width / 2);
        var h = (float)Math.Round(bounds.Height / 7);

        if (height < h) h = height;

        var r = new RectangleF(bounds.X + (float)Math.Round((bounds.Width - height) / 2),
            bounds.Y + (bounds.Height - height * 5) / 2, height, height);
        r.Offset(0, h);
        g.FillRectangle(brush, r);
        r.Offset(0, h * 2);
        g.FillRectangle(brush, r);
        r.Offset(0, h * 2);
        var p3 = GetBottomTriangle(Rectangle.Round(r));
        g.FillPolygon(brush, p3);
    }

    /// <summary>
    /// Draws a bar from one sixth of the height, a quarter of the height tall, with a triangle from
    /// GetBottomTriangle in the lower half.
    /// </summary>
    public static void DrawOtherWindowsIcon(IGraphics g, Brush brush, RectangleF bounds)
    {
        var r1 = Rectangle.Round(new RectangleF(bounds.X, bounds.Y + bounds.Height / 6, bounds.Width,
            bounds.Height / 4));
        g.FillRectangle(brush, r1);

        var p2 = GetBottomTriangle(Rectangle.Round(new RectangleF(bounds.X, bounds.Y + bounds.Height / 2,
            bounds.Width, bounds.Height / 2)));
        g.FillPolygon(brush, p2);
    }

    /// <summary>
    /// Keeps the size of centeringBounds. When it is larger than wholeArea, the offsets become
    /// negative and the result overhangs equally on both sides.
    /// </summary>
    public static RectangleF CenterRectangle(RectangleF centeringBounds, RectangleF wholeArea)
    {
        var x = wholeArea.X + (wholeArea.Width - centeringBounds.Width) / 2;
        var y = wholeArea.Y + (wholeArea.Height - centeringBounds.Height) / 2;

        return new RectangleF(x, y, centeringBounds.Width, centeringBounds.Height);
    }

    /// <summary>
    /// The gradient follows the ellipse inscribed in bounds. The returned brush belongs to the
    /// caller to dispose.
    /// </summary>
    public static Brush RadialGradientBrush(RectangleF bounds, Color centerColor, Color borderColor,
        ColorBlend? blend = null)
    {
        var gp = new GraphicsPath();
        gp.AddEllipse(bounds);

        var gradient = new PathGradientBrush(gp);
        if (blend != null)
            gradient.InterpolationColors = blend;
        gradient.CenterColor = centerColor;
        gradient.SurroundColors = [borderColor];

        return gradient;
    }

    /// <summary>
    /// Grows each side outward by its own padding. Padding.Horizontal and Padding.Vertical are
    /// Left+Right and Top+Bottom.
    /// </summary>
    public static RectangleF InflateRectangle(RectangleF bounds, Padding padding)
    {
        return new RectangleF(bounds.X - padding.Left, bounds.Y - padding.Top,
            bounds.Width + padding.Horizontal, bounds.Height + padding.Vertical);
    }

    public static RectangleF InflateRectangle(RectangleF bounds, float top, float right, float bottom, float left)
    {
        return new RectangleF(bounds.X - left, bounds.Y - top,
            bounds.Width + left + right, bounds.Height + top + bottom);
    }

    public static RectangleF DeflateRectangle(RectangleF rect, float horizontal, float vertical)
    {
        return DeflateRectangle(rect, horizontal, vertical, horizontal, vertical);
    }

    /// <summary>
    /// No clamping is done here, so large insets give a negative width or height.
    /// </summary>
    public static RectangleF DeflateRectangle(RectangleF bounds, float top, float right, float bottom, float left)
    {
        return new RectangleF(bounds.X + left, bounds.Y + top,
            bounds.Width - left - right, bounds.Height - top - bottom);
    }

    /// <summary>
    /// The size is clamped at zero but the position still moves. Example: a width of 10 with
    /// padding 8 gives X+8 and width 0.
    /// </summary>
    public static RectangleF DeflateRectangle(RectangleF bounds, float padding)
    {
        return new RectangleF(bounds.X + padding, bounds.Y + padding,
            Math.Max(0, bounds.Width - padding * 2), Math.Max(0, bounds.Height - padding * 2));
    }

    /// <summary>
    /// The default minimalSize is 0x0, which counts as empty. Then the method is a plain deflate
    /// with the size clamped at zero.
    /// </summary>
    public static RectangleF DeflateRectangle(RectangleF bounds, Padding padding, SizeF minimalSize = default)
    {
        if (minimalSize.IsEmpty)
            return new RectangleF(bounds.X + padding.Left, bounds.Y + padding.Top,
                Math.Max(minimalSize.Width, bounds.Width - padding.Horizontal),
                Math.Max(minimalSize.Height, bounds.Height - padding.Vertical));

        // If padding doesn't fit
        var left = (float)padding.Left;
        var right = (float)padding.Right;
        var top = (float)padding.Top;
        var bottom = (float)padding.Bottom;

        var totalHorizPadding = left + right;
        var totalVertPadding = top + bottom;

        // When padding and minimum together do not fit, both sides shrink by the same ratio so the
        // inner width lands on the minimum. Example: width 100, minimum 80, left 20, right 30 give
        // scale 0.4, left 8, right 12 and width 80.
        if (minimalSize.Width + totalHorizPadding > bounds.Width)
        {
            // Distribute the deficit for fairness if necessary
            var deficitH = Math.Max(0, bounds.Width - minimalSize.Width);
            // If the minimum alone exceeds the bounds, the deficit is 0, so the padding becomes 0
            // and the result keeps the minimal size and overhangs the bounds.
            var scale = totalHorizPadding > 0 ? deficitH / totalHorizPadding : 0;
            left *= scale; right *= scale;
            totalHorizPadding = left + right;
        }

        if (minimalSize.Height + totalVertPadding > bounds.Height)
        {
            var deficitV = Math.Max(0, bounds.Height - minimalSize.Height);
            var scale = totalVertPadding > 0 ? deficitV / totalVertPadding : 0;
            top *= scale; bottom *= scale;
            totalVertPadding = top + bottom;
        }


        return new RectangleF(bounds.X + left, bounds.Y + top,
            Math.Max(minimalSize.Width, bounds.Width - totalHorizPadding),
            Math.Max(minimalSize.Height, bounds.Height - totalVertPadding));
    }


    /// <summary>
    /// Integer form of the Padding deflate. The size is clamped at zero and there is no minimum.
    /// </summary>
    public static Rectangle DeflateRectangle(Rectangle bounds, Padding padding)
    {
        return new Rectangle(bounds.X + padding.Left, bounds.Y + padding.Top,
            Math.Max(0, bounds.Width - padding.Horizontal), Math.Max(0, bounds.Height - padding.Vertical));
    }

    /// <summary>
    /// Padding is multiplied by scalingFactor before use, with the size clamped at zero.
    /// </summary>
    public static RectangleF DeflateRectangle(RectangleF bounds, Padding padding, float scalingFactor)
    {
        var left = padding.Left * scalingFactor;
        var top = padding.Top * scalingFactor;
        var width = Math.Max(0, bounds.Width - padding.Horizontal * scalingFactor);
        var height = Math.Max(0, bounds.Height - padding.Vertical * scalingFactor);

        return new RectangleF(bounds.X + left, bounds.Y + top, width, height);
    }

    /// <summary>
    /// Each term is truncated on its own. Example: padding 3 on all sides at 1.5 gives left 4 but
    /// removes 9 from the width, so 5 units are left on the right.
    /// </summary>
    public static Rectangle DeflateRectangle(Rectangle bounds, Padding padding, float scalingFactor)
    {
        var left = (int)(padding.Left * scalingFactor);
        var top = (int)(padding.Top * scalingFactor);
        var width = Math.Max(0, bounds.Width - (int)(padding.Horizontal * scalingFactor));
        var height = Math.Max(0, bounds.Height - (int)(padding.Vertical * scalingFactor));

        return new Rectangle(bounds.X + left, bounds.Y + top, width, height);
    }

    /// <summary>
    /// Known or named colours return their name; all others fall back to GetColorHexString.
    /// </summary>
    public static string GetColorName(this Color color)
    {
        if (color.IsNamedColor) return color.Name;

        return GetColorHexString(color);
    }

    /// <summary>
    /// Tests every segment of points1 against every segment of points2. Each hit records the index
    /// of the end point of the points1 segment. Lists with fewer than two points give an empty
    /// result.
    /// </summary>
    public static List<Geometry.Intersection> GetIntersections(List<PointF> points1, List<PointF> points2)
    {
        var intersections = new List<Geometry.Intersection>();
        for (var outer = 1; outer < points1.Count; outer++)
        {
            for (var inner = 1; inner < points2.Count; inner++)
            {
                var intersectionPointOffset = 0d;
                var intersectionPoint = GetLinesIntersection(points1[outer - 1], points1[outer], points2[inner - 1],
                    points2[inner], out intersectionPointOffset);

                if (intersectionPoint.HasValue)
                    intersections.Add(new Geometry.Intersection(intersectionPoint.Value, outer, intersectionPointOffset));
            }
        }

        return intersections;
    }

    /// <summary>
    /// Each hit's position along the curve is divided by the total curve length, so it is stored as
    /// a fraction of the whole curve.
    /// </summary>
    public static List<Geometry.Intersection> GetIntersectionsBetweenCurveAndLines(List<PointF> bezierPoints,
        List<PointF> linePoints)
    {
        var intersections = new List<Geometry.Intersection>();

        var curve = new Geometry.PolyBezierCurve(bezierPoints);
        var curveLength = curve.Length;
        var intersectionsWithCurve = curve.GetIntersectionWith(linePoints);

        foreach (var intersection in intersectionsWithCurve)
            intersections.Add(new Geometry.Intersection(intersection.Location, intersection.SegmentStartPointIndex,
                intersection.GlobalPosition / curveLength));

        return intersections;
    }

    /// <summary>
    /// Both curves are flattened to polylines, so the hits and segment indices refer to the
    /// flattened points, not the Bezier control points.
    /// </summary>
    public static List<Geometry.Intersection> GetIntersectionsBetweenCurveAndCurve(List<PointF> bezierPoints1,
        List<PointF> bezierPoints2)
    {
        var points1 = new Geometry.PolyBezierCurve(bezierPoints1).Flatten();
        var points2 = new Geometry.PolyBezierCurve(bezierPoints2).Flatten();
        return GetIntersections(points1, points2);
    }

    /// <summary>
    /// GetBrightness is HSL lightness from 0 to 1. Colours closer than 0.33 count as low contrast,
    /// for example white (1.0) against a light grey of 0.75.
    /// </summary>
    public static bool IsSmallContrastBetween(Color color1, Color color2)
    {
        if (Math.Abs(color1.GetBrightness() - color2.GetBrightness()) < 0.33) return true;

        return false;
    }

    /// <summary>
    /// Each channel is moved towards 0 by factor, so 200 with 0.2 becomes 160. The result is always
    /// opaque. Factors outside 0 to 1 produce values outside 0 to 255 before the byte cast.
    /// </summary>
    public static Color DarkerColor(Color color, double factor)
    {
        var r = (byte)Math.Round(color.R - color.R * factor);
        var g = (byte)Math.Round(color.G - color.G * factor);
        var b = (byte)Math.Round(color.B - color.B * factor);

        return Color.FromArgb(r, g, b);
    }

    /// <summary>
    /// Each channel is moved towards 255 by factor. 100 with 0.5 gives 177.5, which Math.Round
    /// rounds to 178 because it rounds halves to even. Alpha is dropped.
    /// </summary>
    public static Color LighterColor(this Color color, double factor)
    {
        var r = (byte)Math.Round(color.R + (255 - color.R) * factor);
        var g = (byte)Math.Round(color.G + (255 - color.G) * factor);
        var b = (byte)Math.Round(color.B + (255 - color.B) * factor);

        return Color.FromArgb(r, g, b);
    }

    /// <summary>
    /// Each channel is reduced by its weight and the three parts are added, capped at 255. Example:
    /// (100,100,100) gives 70+41+89 = 200.
    /// </summary>
    public static Color GrayScaleColor(Color color)
    {
        var grayScale =
            (byte)Math.Min(255,
                Math.Round(color.R - color.R * 0.3) + Math.Round(color.G - color.G * 0.59) +
                Math.Round(color.B - color.B * 0.11));

        return Color.FromArgb(grayScale, grayScale, grayScale);
    }

    public static Color LighterGrayScaleColor(Color color, bool darkMode)
    {
        var grayScale =
            (byte)Math.Min(255,
                Math.Round(color.R - color.R * 0.3) + Math.Round(color.G - color.G * 0.59) +
                Math.Round(color.B - color.B * 0.11));
        // Maps the grey value into the range 80 to 207 with integer halving, so 200 gives 180.
        var rgb = darkMode ? 80 + grayScale / 2 : 80 + grayScale / 2;

        return Color.FromArgb(rgb, rgb, rgb);
    }

    /// <summary>
    /// Alpha is not carried over, so the inverted colour is always opaque.
    /// </summary>
    public static Color InvertColor(Color color)
    {
        var r = (byte)(255 - color.R);
        var g = (byte)(255 - color.G);
        var b = (byte)(255 - color.B);

        return Color.FromArgb(r, g, b);
    }

    /// <summary>
    /// Hue is scaled to 0 to 1 for GetColorFromHsl and the lightness is mirrored. Only this method
    /// keeps the original alpha.
    /// </summary>
    public static Color InvertBrightness(Color color)
    {
        var h = color.GetHue() / 360;
        var s = color.GetSaturation();
        var l = 1.0f - color.GetBrightness();

        var c = GetColorFromHsl(h, s, l);

        return Color.FromArgb(color.A, c);
    }

    /// <summary>
    /// Adds half a turn to the hue. Example: 240 degrees is 0.667, adding 0.5 gives 1.167, which
    /// wraps to 0.167, about 60 degrees. The result is opaque.
    /// </summary>
    public static Color ComplementaryHue(Color color)
    {
        //If the Hue falls above 1, subtract one

        var h = color.GetHue() / 360 + 0.5f;
        if (h > 1) h--;

        var s = color.GetSaturation();
        var l = color.GetBrightness();

        return GetColorFromHsl(h, s, l);
    }

    /// <summary>
    /// Expects hue, saturation and lightness all in 0 to 1. Zero saturation gives a grey whose
    /// value is the lightness. Otherwise q and p bound the channel values, and the three channels
    /// sample the hue a third of a turn apart.
    /// </summary>
    public static Color GetColorFromHsl(float hue, float saturation, float brightness)
    {
        float r, g, b;

        if (saturation == 0)
        {
            r = g = b = brightness;
        }
        else
        {
            var q = brightness < 0.5 ? brightness * (1 + saturation) : brightness + saturation - brightness * saturation;
            var p = 2 * brightness - q;

            r = HueToRgb(p, q, hue + 1f / 3f);
            g = HueToRgb(p, q, hue);
            b = HueToRgb(p, q, hue - 1f / 3f);
        }

        return Color.FromArgb((byte)Math.Round(r * 255), (byte)Math.Round(g * 255), (byte)Math.Round(b * 255));
    }

    /// <summary>
    /// Wraps t into 0 to 1 once. It then rises from p to q, stays at q, falls back to p, and
    /// finally stays at p.
    /// </summary>
    private static float HueToRgb(float p, float q, float t)
    {
        if (t < 0) t += 1;
        if (t > 1) t -= 1;
        if (t < 1f / 6) return p + (q - p) * 6 * t;
        if (t < 1f / 2) return q;
        if (t < 2f / 3) return p + (q - p) * (2f / 3 - t) * 6;
        return p;
    }


    /// <summary>
    /// The total width is taken from the first rectangle's X to the last rectangle's Right, so the
    /// list must be in left-to-right order. Any gaps count as width to shrink.
    /// </summary>
    public static List<Rectangle> FitHorizontallyStackedRectangles(List<Rectangle> rectangles, int minWidth,
        int fitWidth, out bool wasFit)
    {
        if (rectangles == null)
        {
            wasFit = false;
            return null;
        }

        if (rectangles.Count == 0)
        {
            wasFit = false;
            return rectangles;
        }

        var result = new List<Rectangle>(rectangles.Count);

        // When the span already fits, the same list instance is returned unchanged and wasFit is
        // false.
        var width = rectangles.Last().Right - rectangles.First().X;

        if (width > fitWidth)
        {
            var minTotalWidth = rectangles.Count * minWidth;
            var left = fitWidth - minTotalWidth;
            var difference = width - fitWidth;

            // When even the minimum widths do not fit, every rectangle is set to minWidth and
            // packed from x = 0, and wasFit is false.
            if (left <= 0)
            {
                wasFit = false;
                var x = 0;
                foreach (var rect in rectangles)
                {
                    var newRect = rect;
                    newRect.X = x;
                    newRect.Width = minWidth;
                    result.Add(newRect);

                    x += newRect.Width;
                }
            }
            else
            {
                wasFit = true;
                var totalWidthToCrop = width - minTotalWidth;
                var x = 0;
                foreach (var rect in rectangles)
                {
                    // Each rectangle gives up a share of the overflow in proportion to its width
                    // above minWidth. Example: widths 100 and 60 starting at 0, minWidth 20,
                    // fitWidth 120 give crops of 26 and 13 and widths 74 and 47. Truncation leaves
                    // the total at 121.
                    var percentageOfTotal = (float)(rect.Width - minWidth) / totalWidthToCrop;
                    var cropWithThis = (int)(difference * percentageOfTotal);
                    var newRect = rect;
                    // Rectangles are repacked edge to edge from x = 0, not from the first
                    // rectangle's original X.
                    newRect.X = x;
                    newRect.Width -= cropWithThis;
                    result.Add(newRect);

                    x += newRect.Width;
                }
            }

            return result;
        }

        wasFit = false;
        return rectangles;
    }

    public static RectangleF ChangeHeight(RectangleF rectangle, float newHeight)
    {
        return new RectangleF(rectangle.X, rectangle.Y, rectangle.Width, newHeight);
    }

    public static RectangleF ChangeWidth(RectangleF rectangle, float newWidth)
    {
        return new RectangleF(rectangle.X, rectangle.Y, newWidth, rectangle.Height);
    }

    public static RectangleF ChangeX(RectangleF rectangle, float x)
    {
        return new RectangleF(x, rectangle.Y, rectangle.Width, rectangle.Height);
    }

    public static RectangleF ChangeY(RectangleF rectangle, float y)
    {
        return new RectangleF(rectangle.X, y, rectangle.Width, rectangle.Height);
    }

    public static PointF NegativeOffsetPoint(PointF point, PointF offset)
    {
        return new PointF(point.X - offset.X, point.Y - offset.Y);
    }

    /// <summary>
    /// Green gets 1.5 weight, and the value peaks near 223. Grey 150 scores 131.25 and gets black
    /// text; pure green scores about 95.6 and gets white.
    /// </summary>
    public static Color GetContrastTextColor(Color backgroundColor)
    {
        var brightness = (backgroundColor.R + backgroundColor.G * 1.5 + backgroundColor.B) / 4;

        return brightness > 128 ? Color.Black : Color.White;
    }

    /// <summary>
    /// For non-negative inputs, the clamps ensure that each pair of corners sharing a side adds up
    /// to at most twice that side's length. Each check uses the values already changed above it, so
    /// the order matters.
    /// </summary>
    public static GraphicsPath GetSnippedRectPath(RectangleF rect, float leftTopCorner, float rightTopCorner,
        float leftBottomCorner, float rightBottomCorner)
    {
        if (rect.Width * 2 - rightTopCorner < leftTopCorner)
            leftTopCorner = rect.Width * 2 - rightTopCorner;
        if (rect.Height * 2 - leftBottomCorner < leftTopCorner)
            leftTopCorner = rect.Height * 2 - leftBottomCorner;


        if (rect.Width * 2 - leftTopCorner < rightTopCorner) rightTopCorner = rect.Width * 2 - leftTopCorner;
        if (rect.Height * 2 - rightBottomCorner < rightTopCorner) rightTopCorner = rect.Height * 2 - rightBottomCorner;


        if (rect.Width * 2 - rightBottomCorner < leftBottomCorner) leftBottomCorner = rect.Width * 2 - rightBottomCorner;
        if (rect.Height * 2 - leftTopCorner < leftBottomCorner) leftBottomCorner = rect.Height * 2 - leftTopCorner;


        if (rect.Width * 2 - leftBottomCorner < rightBottomCorner)
            rightBottomCorner = rect.Width * 2 - leftBottomCorner;
        if (rect.Height * 2 - rightTopCorner < rightBottomCorner) rightBottomCorner = rect.Height * 2 - rightTopCorner;

        // Negative inputs, or negatives left by the clamps, become 0, and those corners get no
        // diagonal.
        leftTopCorner = Math.Max(leftTopCorner, 0);
        rightTopCorner = Math.Max(rightTopCorner, 0);
        leftBottomCorner = Math.Max(leftBottomCorner, 0);
        rightBottomCorner = Math.Max(rightBottomCorner, 0);

        var path = new GraphicsPath();

        // The outline runs from the bottom-right corner, left along the bottom, up the left side,
        // right along the top and down the right side. A diagonal cut is added only where that
        // corner is above 0.
        if (rightBottomCorner > 0)
            path.AddLine(new PointF(rect.Right, rect.Bottom - rightBottomCorner),
                new PointF(rect.Right - (int)rightBottomCorner, rect.Bottom));

        // Bottom-edge X positions use corner sizes truncated to whole numbers, while the other
        // edges use the exact values.
        path.AddLine(new PointF(rect.Right - (int)rightBottomCorner, rect.Bottom),
            new PointF(rect.Left + (int)leftBottomCorner, rect.Bottom));

        if (leftBottomCorner > 0)
            path.AddLine(new PointF(rect.Left + (int)leftBottomCorner, rect.Bottom),
                new PointF(rect.Left, rect.Bottom - leftBottomCorner));

        path.AddLine(new PointF(rect.Left, rect.Bottom - leftBottomCorner),
            new PointF(rect.Left, rect.Top + leftTopCorner));

        if (leftTopCorner > 0)
            path.AddLine(new PointF(rect.Left, rect.Top + leftTopCorner),
                new PointF(rect.Left + leftTopCorner, rect.Top));

        path.AddLine(new PointF(rect.Left + leftTopCorner, rect.Top),
            new PointF(rect.Right - rightTopCorner, rect.Top));

        if (rightTopCorner > 0)
            path.AddLine(new PointF(rect.Right - rightTopCorner, rect.Top),
                new PointF(rect.Right, rect.Top + rightTopCorner));

        path.AddLine(new PointF(rect.Right, rect.Top + rightTopCorner),
            new PointF(rect.Right, rect.Bottom - rightBottomCorner));

        // Closing the figure joins the last right-side point back to the starting point of the
        // bottom-right cut.
        path.CloseFigure();

        return path;
    }
}
