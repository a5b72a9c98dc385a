using GarreTix.Common.Geometry;
using GarreTix.Common.Utils;
using System.Drawing.Drawing2D;
using System.Globalization;
namespace GarreTix.Common.Drawing;
/// <summary>
/// Contains various drawing methods.
/// </summary>
public static partial class DrawingUtils
{
    /// <summary>
    /// Invalidates the DPI of screen for new calculation if user changes it.
    /// </summary>
    public static void InvalidateDpi()
    {
        // Zero marks the cached screen DPI as not yet computed, so the next reader measures it
        // again.
        dpi = 0f;
    }

    public static Color HoverControlColor
    {
        get
        {
            return SystemColors.Highlight;
        }
    }

    public static Color SelectionColor
    {
        get
        {
            return SystemColors.Highlight;
        }
    }

    /// <summary>
    /// Creates a Rectangle object from Points and kee normalized sizes.
    /// </summary>
    /// <param name="x">X value</param>
    /// <param name="y">Y value</param>
    /// <param name="width">Width value</param>
    /// <param name="height">Height value</param>
    /// <param name="minSize">Minimum size of width and height, 0 for no limit</param>
    /// <returns></returns>
    public static RectangleF GetNormalizedRectangle(float x, float y,
        float width, float height, float minSize = 2)
    {
        // A negative size flips the origin. For example, x = 10 with width -4 gives x = 6 and
        // width 4.
        if (width < 0)
        {
            x += width;
            width = -width;
        }
        if (height < 0)
        {
            y += height;
            height = -height;
        }

        // Sizes below minSize are raised to it, so a zero-size drag still yields a 2x2 rectangle
        // by default.
        if (width < minSize)
        {
            width = minSize;
        }
        if (height < minSize)
        {
            height = minSize;
        }
        return new RectangleF(x, y, width, height);
    }

    /// <summary>
    /// Returns the average point from points
    /// </summary>
    /// <param name="points">Points or array of points</param>
    /// <returns>center point</returns>
    public static PointF GetAveragetPoint(params PointF[] points)
    {
        float x = 0;
        float y = 0;

        foreach (PointF p in points)
        {
            x += p.X;
            y += p.Y;
        }
        // An empty array divides by zero and gives NaN coordinates.
        x = x / points.Length;
        y = y / points.Length;

        return new PointF(x, y);
    }

    public static GraphicsPath GetTextPath(string text, Font font,
        RectangleF bounds, bool preserveRatio = false)
    {
        GraphicsPath path = new GraphicsPath();
        StringFormat sf = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
        // The text is laid out around the origin, then its points are mapped from their own bounds
        // onto the requested bounds.
        path.AddString(text, font.FontFamily, (int)font.Style, font.Size, new Point(0, 0), sf);
        if (path.PointCount > 0)
        {
            var textBounds = path.GetBounds();
            // With preserveRatio the target shrinks to a centred area with the text's aspect
            // ratio, so glyphs are not stretched.
            if (preserveRatio)
            {
                bounds = GetBoundsWithinBounds(textBounds.Size, bounds, true, ContentAlignment.MiddleCenter);
            }
            var points = new List<PointF>(path.PathPoints).ToArray();
            var newPath = new GraphicsPath(UpdatePathPoints(points,
                textBounds, bounds), path.PathTypes);
            path.Dispose();
            return newPath;
        }
        // Empty text gives an empty path, which is returned unchanged.
        return path;
    }

    public static Color HexToColor(string hexColor)
    {
        // Null input yields black.
        return HexToColor(hexColor, Color.Black);
    }

    public static List<Color> HexToColorArray(string hexColors)
    {
        // Null, empty or blank input gives an empty list. Each comma-separated item is converted
        // on its own, and a bad item turns into black or Color.Empty rather than being dropped.
        if (string.IsNullOrWhiteSpace(hexColors))
        {
            return new List<Color>();
        }
        else
        {
            var colors = new List<Color>();
            foreach (var color in hexColors.Split(','))
            {
                colors.Add(HexToColor(color));
            }
            return colors;
        }
    }

    /// <summary>
    /// A point lies inside a convex polygon when it is on the same side of every edge, so all
    /// non-zero cross products share one sign. The vertex order, clockwise or counter-clockwise,
    /// does not matter.
    /// </summary>
    public static bool IsInsideConvexPolygon(PointF point, params PointF[] polygon)
    {
        var positiveCounter = 0;
        var negativeCounter = 0;
        for (int i = 0; i < polygon.Length; i++)
        {
            // A point equal to a vertex counts as inside.
            if (polygon[i] == point)
            {
                return true;
            }
            float polyX1 = polygon[i].X;
            float polyY1 = polygon[i].Y;
            // The modulo wraps the last vertex back to the first, closing the polygon.
            int index = (i + 1) % polygon.Length;
            float polyX2 = polygon[index].X;
            float polyY2 = polygon[index].Y;
            float pointX = (float)point.X;
            float pointY = (float)point.Y;
            float crossProduct = (pointX - polyX1) * (polyY2 - polyY1) -
                (pointY - polyY1) * (polyX2 - polyX1);
            // A zero cross product means the point lies on the line of that edge; it counts for
            // neither side, so points on edges count as inside.
            if (crossProduct > 0)
            {
                positiveCounter++;
            }
            if (crossProduct < 0)
            {
                negativeCounter++;
            }
            // As soon as both signs have been seen the point is outside, and the remaining edges
            // are skipped.
            if (positiveCounter > 0 && negativeCounter > 0)
            {
                return false;
            }
        }

        // An empty polygon also reaches this line and reports true.
        return true;
    }

    public static Color HexToColor(this string hexColor, Color defaultColor)
    {
        if (hexColor == null)
        {
            return defaultColor;
        }
        // A leading '#' is optional.
        if (hexColor.StartsWith("#"))
        {
            hexColor = hexColor.Substring(1);
        }
        // One or two digits is not a colour: this returns Color.Empty, not the default colour.
        if (hexColor.Length < 3)
        {
            return Color.Empty;
        }

        // If entered a short format of expression then expand it to full-notation
        if (hexColor.Length == 3)
        {
            hexColor = string.Format("{0}{0}{1}{1}{2}{2}",
                hexColor[0], hexColor[1], hexColor[2]);
        }

        string r, g, b, a;
        // Eight or more digits are read as AARRGGBB; any digits past the eighth are ignored.
        if (hexColor.Length > 7)
        {
            a = hexColor.Substring(0, 2);
            r = hexColor.Substring(2, 2);
            g = hexColor.Substring(4, 2);
            b = hexColor.Substring(6, 2);
        }
        else if (hexColor.Length > 5)
        {
            r = hexColor.Substring(0, 2);
            g = hexColor.Substring(2, 2);
            b = hexColor.Substring(4, 2);
            a = "ff";
        }
        else
        {
            r = "0";
            g = "0";
            b = "0";
            a = "0";
        }
        Color color = defaultColor;
        try
        {
            int ri = int.Parse(r, System.Globalization.NumberStyles.HexNumber);
            int gi = int.Parse(g,  NumberStyles.HexNumber);
            int bi = int.Parse(b, NumberStyles.HexNumber);
            color = Color.FromArgb(int.Parse(a, NumberStyles.HexNumber),
                ri, gi, bi);
        }
        catch
        {
            return defaultColor;
        }
        return color;
    }

    /// <summary>
    /// Returns new Path that is scaled and offseted from original path according parameters
    /// </summary>
    /// <param name="path">Original path</param>
    /// <param name="offset">Offset values</param>
    /// <param name="scale">Scale values</param>
    /// <returns></returns>
    public static GraphicsPath ScaleAndOffset(GraphicsPath path,
        PointF offset, SizeF scale)
    {
        return new GraphicsPath(ScaleAndOffsetPoints(path.PathPoints,
            offset, scale), path.PathTypes);
    }

    /// <summary>
    /// Draws path with smooth shadow.
    /// </summary>
    /// <param name="g"></param>
    /// <param name="color"></param>
    /// <param name="path"></param>
    /// <param name="shadowRadius"></param>
    /// <param name="shadowOffset"></param>
    /// <param name="shadowSize"></param>
    public static void DrawSmoothShadow(Graphics g, Color color, GraphicsPath path,
        int shadowRadius, PointF shadowOffset, SizeF shadowSize)
    {
        // An empty path has no bounds to shadow, so nothing is drawn and the clip is left
        // untouched.
        if (path.PointCount == 0)
        {
            return;
        }

        using (SolidBrush brush = new SolidBrush(color))
        {
            // The shadow outline is shifted by the offset less half the extra size and grown by
            // that size, so it stays centred on the offset position.
            GraphicsPath originalPath = OffsetAndInflatePath(path,
                shadowOffset.SubstractHalfSize(shadowSize), shadowSize);
            // The caller's clip is kept so it can be put back twice: once after the solid fill and
            // again after the blurred rim.
            Region originalClip = g.Clip;
            // The body of the shadow is filled solid inside its own outline; the rectangle is
            // inflated by 2 so rounding never leaves an unpainted edge.
            g.SetClip(originalPath, CombineMode.Replace);
            g.FillRectangle(brush, Rectangle.Round(
                InflateRectangle(originalPath.GetBounds(), 2)));
            g.Clip = originalClip;
            // From here on the inside of the outline is excluded, so the fading strokes only paint
            // the rim outside the solid body.
            g.SetClip(originalPath, CombineMode.Exclude);

            int radius = shadowRadius;
            const int penWidthDelta = 2;
            // There is one stroke per 2 pixels of pen width, and always at least one. For example,
            // radius 10 gives pen widths 20, 18, ... 2, which is 10 strokes.
            int steps = Math.Max(radius * 2 / penWidthDelta, 1);

            // The centred strokes overlap, so a pixel near the outline is covered by every stroke
            // and one at the outer edge only by the widest. Each stroke gets roughly A/steps alpha
            // plus a correction, so the overlaps build up towards the full colour alpha near the
            // shape.
            double transparencyDelta = (1.0 / (steps)) * color.A +
                GetBlendCorrection(steps, color.A);
            // With A = 100 and 10 steps the base is 10 per stroke, before the correction is added.
            int transparency = (int)Math.Round(transparencyDelta);

            Color penColor = Color.FromArgb(transparency, color);
            double transparencyFactor = 0;
            int sumTransparency = 0;
            int lastIncrement = 0;
            int transparencyIncrement = 0;
            // Pens go from widest to narrowest, so the outermost band receives a single faint
            // stroke.
            for (int penWidth = radius * 2; penWidth > 0; penWidth -= penWidthDelta)
            {
                using (Pen pen = new Pen(Color.FromArgb(
                    transparency + transparencyIncrement, penColor), penWidth)
                { LineJoin = LineJoin.Round, Alignment = PenAlignment.Center })
                {
                    g.DrawPath(pen, originalPath);
                }
                sumTransparency += transparency;
                transparencyFactor += transparencyDelta;

                // Rounding each stroke's alpha loses fractions. The exact running total is
                // compared with what was actually drawn, and the next stroke gets the whole-number
                // difference.
                transparencyIncrement = (int)Math.Round(transparencyFactor -
                    sumTransparency - lastIncrement);
                // A carry is only applied once the lost remainder exceeds one alpha unit;
                // otherwise the next stroke uses the plain base alpha.
                if (transparencyFactor - sumTransparency - lastIncrement > 1)
                {
                    lastIncrement += transparencyIncrement;
                }
                else
                {
                    transparencyIncrement = 0;
                }
            }
            // The caller's clip is restored so later drawing is not limited to the shadow rim.
            g.Clip = originalClip;
        }
    }

    /// <summary>
    /// Returns new points rotated by angle
    /// </summary>
    /// <param name="points">Points to rotate</param>
    /// <param name="angle">Angle to rotate in Radians</param>
    /// <param name="center">Center point of rotation</param>
    /// <returns></returns>
    public static PointF[] RotatePoints(PointF[] points, float angle, PointF center)
    {
        var rotatedPoints = new List<PointF>();
        foreach (var midPoint in points)
        {
            rotatedPoints.Add(MathUtils.RotatePoint(center, midPoint, angle));
        }
        return rotatedPoints.ToArray();
    }

    /// <summary>
    /// gets Correction for blend(Color c1,Color c2, float amount) method calculated from
    /// BlendColorFullSearch(Color c1,Color c2) Method.
    /// </summary>
    /// <param name="steps"></param>
    /// <param name="alpha"></param>
    /// <returns></returns>
    private static double GetBlendCorrection(int steps, int alpha)
    {
        // The correction is the alpha-dependent weight times a step-dependent factor; with more
        // steps the factor shrinks, and from 150 steps on no correction is added.
        var alphaCorrection = GetAlphaCorrection(alpha);
        if (steps < 50)
        {
            // Steps is always at least 1 here, so the table is indexed from 1 to 49.
            return alphaCorrection * blendCorrections[steps];
        }
        if (steps < 75)
        {
            return alphaCorrection * 0.8;
        }
        if (steps < 100)
        {
            return alphaCorrection * 0.6;
        }
        if (steps < 150)
        {
            return alphaCorrection * 0.3;
        }
        else return 0;
    }

    private static double GetAlphaCorrection(double alpha)
    {
        // Weak colours below alpha 50 get no correction; the weight then rises stepwise to 8 for
        // alpha 240 and above.
        if (alpha < 50)
        {
            return 0;
        }
        if (alpha < 60)
        {
            return 0.05;
        }
        if (alpha < 80)
        {
            return 0.1;
        }
        if (alpha < 100)
        {
            return 0.2;
        }
        if (alpha < 120)
        {
            return 0.4;
        }
        if (alpha < 140)
        {
            return 1;
        }
        if (alpha < 160)
        {
            return 1.2;
        }
        if (alpha < 180)
        {
            return 1.5;
        }
        if (alpha < 200)
        {
            return 3;
        }
        if (alpha < 220)
        {
            return 4;
        }
        if (alpha < 240)
        {
            return 6;
        }
        return 8;
    }

    /// <summary>
    /// Returns the first intersection point of the line with an edge of the rectangle.
    /// </summary>
    /// <param name="rect"></param>
    /// <param name="line"></param>
    /// <returns></returns>
    public static PointF? GetIntersectionBetweenLineAndRectangle(RectangleF rect, Line line)
    {
        // Edges are tried in a fixed order: top, bottom, left, right. The first hit in that order
        // is returned, which need not be the one nearest the line start.
        var point = GetLinesIntersection(
            new Line(rect.X, rect.Y, rect.Right, rect.Y), line);
        if (point != null)
        {
            return point;
        }
        point = GetLinesIntersection(
            new Line(rect.X, rect.Bottom, rect.Right, rect.Bottom), line);
        if (point != null)
        {
            return point;
        }
        point = GetLinesIntersection(
            new Line(rect.X, rect.Y, rect.X, rect.Bottom), line);
        if (point != null)
        {
            return point;
        }
        point = GetLinesIntersection(
            new Line(rect.Right, rect.Y, rect.Right, rect.Bottom), line);
        if (point != null)
        {
            return point;
        }
        return null;
    }

    /// <summary>
    /// Calculates intersection point for two lines, does not check for line description
    /// or parallel state.
    /// </summary>
    /// <param name="line1"></param>
    /// <param name="line2"></param>
    /// <returns></returns>
    public static PointF? GetLinesIntersection(Line line1, Line line2)
    {
        return GetLinesIntersection(line1.StartPoint, line1.EndPoint,
            line2.StartPoint, line2.EndPoint, false);
    }

    /// <summary>
    /// Calculates intersection point for two lines, does not check for line description
    /// or parallel state.
    /// http://en.wikipedia.org/wiki/Line-line_intersection
    /// </summary>
    /// <param name="line1pt1">First point of line 1</param>
    /// <param name="line1pt2">Second point of line 1</param>
    /// <param name="line2pt1">First point of line 2</param>
    /// <param name="line2pt2">Second point of line 2</param>
    /// <param name="infiniteLines">If true, the function will calculate positions
    /// out of the line end points too</param>
    /// <returns></returns>
    public static PointF? GetLinesIntersection(PointF line1pt1,
        PointF line1pt2,
        PointF line2pt1, PointF line2pt2, bool infiniteLines = false)
    {
        double pos = 0;
        return GetLinesIntersection(line1pt1, line1pt2, line2pt1, line2pt2, out pos, infiniteLines);
    }


    /// <summary>
    /// Calculates intersection point for two lines, does not check for line description
    /// or parallel state.
    /// http://en.wikipedia.org/wiki/Line-line_intersection
    /// </summary>
    /// <param name="line1pt1">First point of line 1</param>
    /// <param name="line1pt2">Second point of line 1</param>
    /// <param name="line2pt1">First point of line 2</param>
    /// <param name="line2pt2">Second point of line 2</param>
    /// <param name="atPosition">Calculated relative position to line 1</param>
    /// <param name="infiniteLines">If true, the function
    /// will calculate positions out of the line end points too</param>
    /// <returns></returns>
    public static PointF? GetLinesIntersection(PointF line1pt1,
        PointF line1pt2,
        PointF line2pt1, PointF line2pt2, out double atPosition, bool infiniteLines = false)
    {
        // If the denominator is zero the lines are parallel or coincident, and no point is
        // returned.
        double commonDenominator = (line1pt2.X - line1pt1.X) * (line2pt2.Y - line2pt1.Y) -
            (line1pt2.Y - line1pt1.Y) * (line2pt2.X - line2pt1.X);
        atPosition = 0;
        if (commonDenominator == 0)
        {
            return null;
        }

        // ua is the fraction along line 1 and ub the fraction along line 2 where the two lines
        // meet: 0 is the first point and 1 the second.
        double ua = ((line1pt1.Y - line2pt1.Y) * (line2pt2.X - line2pt1.X) -
            (line1pt1.X - line2pt1.X) * (line2pt2.Y - line2pt1.Y)) / commonDenominator;
        double ub = ((line1pt1.Y - line2pt1.Y) * (line1pt2.X - line1pt1.X) -
            (line1pt1.X - line2pt1.X) * (line1pt2.Y - line1pt1.Y)) / commonDenominator;
        // The position is reported even if the segment test below then rejects the point.
        atPosition = ua;
        if (!infiniteLines)
        {
            // The bounds are strict, so lines that only touch at an endpoint do not intersect.
            if (ua <= 0 || ua >= 1 || ub <= 0 || ub >= 1)
            {
                return null;
            }
        }

        // x and y are offsets from the first point of line 1, not absolute coordinates.
        float x = (float)(ua * (line1pt2.X - line1pt1.X));
        float y = (float)(ua * (line1pt2.Y - line1pt1.Y));
        // A hit that rounds onto the start of line 1, or exactly onto its end, is discarded even
        // with infinite lines. This keeps a line that starts or ends on an edge from hitting it.
        if (Math.Round(x) == 0 && Math.Round(y) == 0 ||
            Math.Round(line1pt1.X + x) == line1pt2.X &&
            Math.Round(line1pt1.Y + y) == line1pt2.Y)
        {
            return null;
        }

        return new PointF((float)(line1pt1.X + x), (float)(line1pt1.Y + y));
    }

    /// <summary>
    /// Pen uses width of pen as one of the pattern components. This function recalculates
    /// the original pattern taking the penWidth in account.
    /// </summary>
    /// <param name="penWidth"></param>
    /// <param name="pattern"></param>
    /// <returns></returns>
    public static float[] FixDashPattern(float penWidth, float[] pattern)
    {
        float[] fixedPattern = new float[pattern.Length];

        for (int i = 0; i < fixedPattern.Length; i++)
        {
            // Dash lengths for a pen are given as multiples of its width, so pixel lengths are
            // divided by the width; one width is then added to each entry. For example, width 2
            // with pattern {4, 2} gives {3, 2}.
            fixedPattern[i] = pattern[i] / penWidth + 1;
        }
        return fixedPattern;
    }

    /// <summary>
    /// Calculates intersection state between line and rectangle, does not check for line description
    /// or parallel state.
    /// </summary>
    /// <param name="rect"></param>
    /// <param name="line"></param>
    /// <returns></returns>
    public static bool ExistsIntersectionBetween(RectangleF rect, Line line)
    {
        //https://stackoverflow.com/questions/99353/how-to-test-if-a-line-segment-intersects-an-axis-aligned-rectange-in-2d/99408#99408
        double rectLeft = rect.X;
        double rectTop = rect.Y;
        double rectRight = rect.Right;
        double rectBottom = rect.Bottom;
        double lx1 = line.X1;
        double ly1 = line.Y1;
        double lx2 = line.X2;
        double ly2 = line.Y2;
        float centerX = rect.X + rect.Width / 2;
        float centerY = rect.Y + rect.Height / 2;

        // A horizontal line that spans the rectangle's centre X counts as intersecting here,
        // without looking at its Y.
        if (ly1 == ly2)
        {
            if ((lx1 > lx2 && lx1 > centerX && lx2 < centerX) ||
                (lx1 < lx2 && lx1 < centerX && lx2 > centerX))
            {
                return true;
            }
        }

        // In the same way, a vertical line that spans the centre Y counts as intersecting without
        // looking at its X.
        if (lx1 == lx2)
        {
            if ((ly1 > ly2 && ly1 > centerY && ly2 < centerY) ||
                (ly1 < ly2 && ly1 < centerY && ly2 > centerY))
            {
                return true;
            }
        }

        // The segment's X range is clipped to the rectangle; if nothing is left, the segment lies
        // wholly left or right of it.
        double minX = lx1;
        double maxX = lx2;

        if (lx1 > lx2)
        {
            minX = lx2;
            maxX = lx1;
        }

        if (maxX > rectRight)
        {
            maxX = rectRight;
        }

        if (minX < rectLeft)
        {
            minX = rectLeft;
        }

        if (minX > maxX)
        {
            return false;
        }

        double minY = ly1;
        double maxY = ly2;
        double dx = lx2 - lx1;

        // For a non-vertical segment, the line's Y is evaluated at the clipped X ends, so only the
        // part over the rectangle is tested. A vertical segment keeps its own Y ends.
        if (Math.Abs(dx) > 0.0000001)
        {
            double a = (ly2 - ly1) / dx;
            double b = ly1 - a * lx1;
            minY = a * minX + b;
            maxY = a * maxX + b;
        }

        if (minY > maxY)
        {
            double tmp = maxY;
            maxY = minY;
            minY = tmp;
        }

        if (maxY > rectBottom)
        {
            maxY = rectBottom;
        }

        if (minY < rectTop)
        {
            minY = rectTop;
        }

        // Comparing rounded values means overlaps thinner than about a pixel, such as touching an
        // edge, count as no intersection.
        if (Math.Round(minY) >= Math.Round(maxY))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Calculates intersection state between two lines, does not check for line description
    /// or parallel state.
    /// </summary>
    /// <param name="line1"></param>
    /// <param name="line2"></param>
    /// <returns></returns>
    public static bool ExistsIntersectionBetween(Line line1, Line line2)
    {
        return ExistsIntersectionBetween(line1.StartPoint,
            line1.EndPoint, line2.StartPoint, line2.EndPoint);
    }

    /// <summary>
    /// Calculates intersection state between two lines, does not check for line description
    /// or parallel state.
    /// http://en.wikipedia.org/wiki/Line-line_intersection
    /// </summary>
    /// <param name="line1pt1">First point of line 1</param>
    /// <param name="line1pt2">Second point of line 1</param>
    /// <param name="line2pt1">First point of line 2</param>
    /// <param name="line2pt2">Second point of line 2</param>
    /// <returns></returns>
    public static bool ExistsIntersectionBetween(PointF line1pt1,
        PointF line1pt2,
        PointF line2pt1, PointF line2pt2)
    {
        double commonDenominator = (line1pt2.X - line1pt1.X) *
            (line2pt2.Y - line2pt1.Y) - (line1pt2.Y - line1pt1.Y) * (line2pt2.X - line2pt1.X);
        if (commonDenominator == 0)
        {
            return false;
        }

        double ua = ((line1pt1.Y - line2pt1.Y) * (line2pt2.X - line2pt1.X) -
            (line1pt1.X - line2pt1.X) * (line2pt2.Y - line2pt1.Y)) / commonDenominator;
        double ub = ((line1pt1.Y - line2pt1.Y) * (line1pt2.X - line1pt1.X) -
            (line1pt1.X - line2pt1.X) * (line1pt2.Y - line1pt1.Y)) / commonDenominator;
        // Unlike GetLinesIntersection, the bounds here are inclusive, so touching at an endpoint
        // counts as an intersection.
        if (ua < 0 || ua > 1 || ub < 0 || ub > 1)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Answer whether an image has been disposed (and cannot be used in
    /// drawing methods).  Need try/catch because there's no way to determine
    /// whether the image is disposed.
    /// https://www.experts-exchange.com/articles/3292/Cross-Threaded-Surface-Bitmap-Handling-VBNET-for-the-Robust-Handling-of-Bitmaps-in-VBNET.html
    /// </summary>
    /// <param name="image">The image being tested</param>
    /// <returns>True if the object has been disposed</returns>
    public static bool IsImageDisposed(Image image)
    {
        try
        {
            // Use the PixelFormat property in the test.  It must be non-zero
            // for a valid image.
            if (image == null || image.PixelFormat == 0)
            {
                return true;
            }
            return false;
        }
        catch (Exception)
        {
            return true;
        }
    }

    /// <summary>
    /// Calculate new point rotated by degree angle
    /// </summary>
    /// <param name="centerPoint"></param>
    /// <param name="angle"></param>
    /// <param name="distance"></param>
    /// <returns></returns>
    public static PointF RotatePoint(this PointF centerPoint, double angle, double distance)
    {
        // Angle 0 points along +Y: sine drives X and cosine drives Y, with the angle in degrees.
        double radAngle = angle.DegreeToRad();
        return new PointF(
            (float)(centerPoint.X + Math.Sin(radAngle) * distance),
            (float)(centerPoint.Y + Math.Cos(radAngle) * distance));
    }

    /// <summary>
    /// Calculate new point rotated by angle from point
    /// </summary>
    /// <param name="line"></param>
    /// <param name="point"></param>
    /// <param name="angle"> angle angle in Degrees </param>
    /// <param name="distance"></param>
    /// <returns></returns>
    public static PointF MoveWithRotationFromPoint(Line line, PointF point,
        double angle, double distance)
    {
        // Atan2 takes (dx, dy) in this order so the line's direction uses the same "0 along +Y"
        // convention as the added angle.
        double radAngle = Math.Atan2(line.X2 - line.X1, line.Y2 - line.Y1)
            + angle.DegreeToRad();
        return new PointF((float)(point.X + Math.Sin(radAngle) * distance),
            (float)(point.Y + Math.Cos(radAngle) * distance));
    }

    /// <summary>
    /// Move way from start point by angle and distance.
    /// </summary>
    /// <param name="startPoint"></param>
    /// <param name="angleInDegrees"></param>
    /// <param name="distance"></param>
    /// <returns></returns>
    public static PointF MoveFromPoint(this PointF startPoint, double angleInDegrees,
        double distance)
    {
        double angle = angleInDegrees.DegreeToRad();
        return new PointF((float)(startPoint.X + Math.Sin(angle) * distance),
            (float)(startPoint.Y + Math.Cos(angle) * distance));
    }

    /// <summary>
    /// Move way from start point by angle and distance.
    /// angle in Degrees
    /// </summary>
    /// <param name="line"></param>
    /// <param name="distanceFromLineStart"></param>
    /// <param name="angle">angle in Degrees</param>
    /// <returns></returns>
    public static PointF MoveAndRotatePoint(this Line line, int distanceFromLineStart,
        double angle)
    {
        // The offset is measured from the line's start point, with the angle relative to the
        // line's direction.
        double radAngle = Math.Atan2(line.X2 - line.X1, line.Y2 - line.Y1)
            + angle.DegreeToRad();
        return new PointF((float)(line.X1 + Math.Sin(radAngle) * distanceFromLineStart),
            (float)(line.Y1 + Math.Cos(radAngle) * distanceFromLineStart));
    }

    /// <summary>
    /// Move way from end point by angle and distance.
    /// angle in Degrees
    /// </summary>
    /// <param name="line"></param>
    /// <param name="distanceFromLineEnd"></param>
    /// <param name="angle">angle in Degrees</param>
    /// <returns></returns>
    public static PointF MoveFromEndAndRotatePoint(Line line, int distanceFromLineEnd,
        double angle)
    {
        // The same as MoveAndRotatePoint, but measured from the line's end point.
        double radAngle = Math.Atan2(line.X2 - line.X1, line.Y2 - line.Y1)
            + angle.DegreeToRad();
        return new PointF((float)(line.X2 + Math.Sin(radAngle) * distanceFromLineEnd),
            (float)(line.Y2 + Math.Cos(radAngle) * distanceFromLineEnd));
    }

    /// <summary>
    /// Calculate new Rectangle with same size and dimensions but with offset.
    /// </summary>
    /// <param name="rect"></param>
    /// <param name="offset"></param>
    /// <returns></returns>
    public static Rectangle OffsetRectangle(Rectangle rect, int offset)
    {
        Rectangle rectOut = rect;
        rectOut.Offset(offset, offset);
        return rectOut;
    }

    /// <summary>
    /// Calculate new Rectangle with same size and dimensions but with offset.
    /// </summary>
    /// <param name="rect"></param>
    /// <param name="offsetX"></param>
    /// <param name="offsetY"></param>
    /// <returns></returns>
    public static Rectangle OffsetRectangle(Rectangle rect, int offsetX, int offsetY)
    {
        Rectangle rectOut = rect;
        rectOut.Offset(offsetX, offsetY);
        return rectOut;
    }

    /// <summary>
    /// Calculate new Rectangle with same size and dimensions but with offset.
    /// </summary>
    /// <param name="rect"></param>
    /// <param name="offsetX"></param>
    /// <param name="offsetY"></param>
    /// <returns></returns>
    public static RectangleF OffsetRectangle(RectangleF rect, float offsetX, float offsetY)
    {
        RectangleF rectOut = rect;
        rectOut.Offset(offsetX, offsetY);
        return rectOut;
    }

    /// <summary>
    /// Calculate new GraphicsPath with same points and PathTypes but with offset.
    /// </summary>
    /// <param name="path"></param>
    /// <param name="offset"></param>
    /// <returns></returns>
    public static GraphicsPath OffsetPath(GraphicsPath path, PointF offset)
    {
        GraphicsPath pathOut = new GraphicsPath();
        if (path.PointCount > 0)
        {
            // The points are copied so the source path is never changed; an empty source gives a
            // new empty path.
            var pathPoints = (PointF[])path.PathPoints.Clone();
            for (int i = 0; i < pathPoints.Length; i++)
            {
                pathPoints[i] = new PointF(pathPoints[i].X + offset.X, pathPoints[i].Y + offset.Y);
            }
            pathOut = new GraphicsPath(pathPoints, path.PathTypes);
        }
        return pathOut;
    }

    /// <summary>
    /// Returns cropped rectangle with same height and y position and x position moved
    /// to right according size.
    /// </summary>
    /// <param name="rectangle"></param>
    /// <param name="size"></param>
    /// <returns></returns>
    public static RectangleF CropRectangleFromLeft(RectangleF rectangle, int size)
    {
        return new RectangleF(rectangle.X + size,
            rectangle.Y, rectangle.Width - size, rectangle.Height);
    }

    /// <summary>
    /// Returns cropped rectangle with same height and y position.
    /// </summary>
    /// <param name="rectangle"></param>
    /// <param name="size"></param>
    /// <returns></returns>
    public static RectangleF CropRectangleFromRight(RectangleF rectangle, int size)
    {
        return new RectangleF(rectangle.X, rectangle.Y, rectangle.Width - size,
            rectangle.Height);
    }

    /// <summary>
    /// Returns cropped rectangle with same width and x position and y position moved
    /// down according size.
    /// </summary>
    /// <param name="rectangle"></param>
    /// <param name="size"></param>
    /// <returns></returns>
    public static RectangleF CropRectangleFromTop(RectangleF rectangle, int size)
    {
        return new RectangleF(rectangle.X, rectangle.Y + size, rectangle.Width,
            rectangle.Height - size);
    }

    /// <summary>
    /// Returns rectangle from PointF and width and height
    /// </summary>
    /// <param name="centerPoint"></param>
    /// <param name="width"></param>
    /// <param name="height"></param>
    /// <returns></returns>
    public static RectangleF GetRectangleFromCenter(PointF centerPoint,
        float width, float height)
    {
        return new RectangleF(centerPoint.X - width / 2,
            centerPoint.Y - height / 2, width, height);
    }

    /// <summary>
    /// Returns rectangle from Point and width and height
    /// </summary>
    /// <param name="centerPoint"></param>
    /// <param name="width"></param>
    /// <param name="height"></param>
    /// <returns></returns>
    public static Rectangle GetRectangleFromCenter(Point centerPoint, int width, int height)
    {
        return new Rectangle(centerPoint.X - width / 2, centerPoint.Y - height / 2,
            width, height);
    }

    /// <summary>
    /// Returns rectangle from PointF and Size
    /// </summary>
    /// <param name="centerPoint"></param>
    /// <param name="size"></param>
    /// <returns></returns>
    public static RectangleF GetRectangleFromCenter(PointF centerPoint, SizeF size)
    {
        return new RectangleF(centerPoint.X - size.Width / 2,
            centerPoint.Y - size.Height / 2, size.Width, size.Height);
    }

    /// <summary>
    /// Returns rectangle from Point and Size
    /// </summary>
    /// <param name="centerPoint"></param>
    /// <param name="size"></param>
    public static Rectangle GetRectangleFromCenter(Point centerPoint, Size size)
    {
        return new Rectangle(centerPoint.X - size.Width / 2, centerPoint.Y - size.Height / 2,
            size.Width, size.Height);
    }

    /// <summary>
    /// Returns cropped rectangle with same width, x and y position.
    /// </summary>
    /// <param name="rectangle"></param>
    /// <param name="size"></param>
    /// <returns></returns>
    public static RectangleF CropRectangleFromBottom(RectangleF rectangle, float size)
    {
        return new RectangleF(rectangle.X, rectangle.Y,
            rectangle.Width, rectangle.Height - size);
    }

    /// <summary>
    /// Get Point on ellipse for given indexes
    /// </summary>
    /// <param name="bounds"></param>
    /// <param name="pointIndex"></param>
    /// <param name="maxPoints"></param>
    /// <returns></returns>
    public static PointF GetPointOnEllipse(RectangleF bounds, int pointIndex,
        int maxPoints)
    {
        var points = GetEquidistantPointsOnEllipse(bounds, maxPoints);
        // If no points could be placed, the rectangle's location is returned instead.
        if (points.Length == 0)
        {
            return bounds.Location;
        }
        return points[pointIndex];
    }

    /// <summary>
    /// Returns equidistant points along ellipse edge for screen ratio
    /// http://www.mathworks.com/matlabcentral/newsreader/view_thread/296122
    /// https://stackoverflow.com/questions/43011606/get-points-on-ellipse-at-equal-distance
    /// </summary>
    /// <param name="bounds"></param>
    /// <param name="pointCount"></param>
    /// <returns></returns>
    public static PointF[] GetEquidistantPointsOnEllipse(RectangleF bounds, int pointCount)
    {
        // r1 and r2 are the semi-axes. The loop sums small arc lengths so points can be placed at
        // equal distances along the curve rather than at equal angles.
        double r1 = bounds.Width / 2;
        double r2 = bounds.Height / 2;
        PointF center = bounds.GetCenterOfRectangle();
        // The sampling step shrinks with the perimeter estimate and the aspect ratio. For example,
        // 100x50 gives len 300 and factor 2, so step is 1/600 and there are about 3770 samples.
        float len = bounds.Width * 2 + bounds.Height * 2;
        float areaFactor = Math.Max(
            bounds.Width / bounds.Height, bounds.Height / bounds.Width);
        double theta = 0;
        double maxAngle = 2 * Math.PI;
        double step = 1.0f / (len * areaFactor);
        double M = Math.Round(maxAngle / step);
        double len_tot = 0;
        double dpt = 0;
        for (int i = 0; i < M; i++)
        {
            theta += i * step;
            dpt = ComputeDpt(r1, r2, theta);
            len_tot += dpt;
        }
        int N = pointCount;
        int temp = 0;
        double len_tmp = 0;
        theta = 0;
        var points = new List<PointF>();
        for (int i = 0; i < M; i++)
        {
            theta += step;
            // A point is emitted each time the travelled fraction of the length reaches the next
            // of N equal slots, so about pointCount points come out.
            if (((int)(N * len_tmp / len_tot)) >= temp)
            {
                double x = center.X + r1 * Math.Cos(theta);
                double y = center.Y + r2 * Math.Sin(theta);
                points.Add(new PointF((float)x, (float)y));
                temp++;
            }
            len_tmp += ComputeDpt(r1, r2, theta);
        }
        return points.ToArray();
    }

    private static double ComputeDpt(double r1, double r2, double theta)
    {
        // The root of (r1 sin t)^2 + (r2 cos t)^2 is the arc length per unit angle for an ellipse
        // with these semi-axes.
        var cosSq = Math.Pow(r2 * Math.Cos(theta), 2);
        var sinSq = Math.Pow(r1 * Math.Sin(theta), 2);
        var dpt = Math.Sqrt(sinSq + cosSq);
        return dpt;
    }

    /// <summary>
    /// This variant takes the corner radius; GetRoundRectPath takes the arc diameter, so the value
    /// is doubled.
    /// </summary>
    public static GraphicsPath GetRoundRectPath2(RectangleF rect, float roundWidth)
    {
        return GetRoundRectPath(rect, roundWidth * 2);
    }

    /// <summary>
    /// Returns round rect path
    /// </summary>
    /// <param name="rect"></param>
    /// <param name="roundWidth"></param>
    /// <returns></returns>
    public static GraphicsPath GetRoundRectPath(RectangleF rect, float roundWidth)
    {
        // roundWidth is the diameter of each corner arc and is clamped to the shorter side, so
        // opposite arcs never overlap.
        if (rect.Width < rect.Height)
        {
            if (rect.Width < roundWidth)
            {
                roundWidth = rect.Width;
            }
        }
        else
        {
            if (rect.Height < roundWidth)
            {
                roundWidth = rect.Height;
            }
        }
        // A zero or negative rounding gives a plain rectangle.
        if (roundWidth <= 0)
        {
            GraphicsPath pathEllips = new GraphicsPath();
            pathEllips.AddRectangle(rect);
            return pathEllips;
        }
        GraphicsPath path = new GraphicsPath();
        // Corners are added clockwise from bottom-right, with an arc then a straight side each
        // time, so the figure stays one continuous outline.
        path.AddArc(new RectangleF(rect.Right - roundWidth, rect.Bottom - roundWidth,
            roundWidth, roundWidth), 0, 90);
        path.AddLine(new PointF(rect.Right - roundWidth / 2f, rect.Bottom),
            new PointF(rect.Left + roundWidth / 2f, rect.Bottom));
        path.AddArc(new RectangleF(rect.Left, rect.Bottom - roundWidth,
            roundWidth, roundWidth), 90, 90);
        path.AddLine(new PointF(rect.Left, rect.Bottom - roundWidth / 2f),
            new PointF(rect.Left, rect.Top + roundWidth / 2f));
        path.AddArc(new RectangleF(rect.Left, rect.Top,
            roundWidth, roundWidth), 180, 90);
        path.AddLine(new PointF(rect.Left + roundWidth / 2f, rect.Top),
            new PointF(rect.Right - roundWidth / 2f, rect.Top));
        path.AddArc(new RectangleF(rect.Right - roundWidth, rect.Top,
            roundWidth, roundWidth), 270, 90);
        path.AddLine(new PointF(rect.Right, rect.Top + roundWidth / 2f),
            new PointF(rect.Right, rect.Bottom - roundWidth / 2f));
        path.CloseFigure();
        return path;
    }

    /// <summary>
    /// Returns rounded left top triangle path.
    /// </summary>
    /// <param name="rect"></param>
    /// <param name="roundWidth"></param>
    /// <returns></returns>
    public static GraphicsPath GetRoundedLeftTopTrianglePath(RectangleF rect,
        float roundWidth)
    {
        // The clamping is the same as for the round rectangle. Arcs are skipped for zero rounding,
        // but the straight sides are still added.
        if (rect.Width < rect.Height)
        {
            if (rect.Width < roundWidth)
            {
                roundWidth = rect.Width;
            }
        }
        else
        {
            if (rect.Height < roundWidth)
            {
                roundWidth = rect.Height;
            }
        }
        GraphicsPath path = new GraphicsPath();
        if (roundWidth > 0)
        {
            path.AddArc(new RectangleF(rect.Left, rect.Bottom - roundWidth,
                roundWidth, roundWidth), 90, 90);
        }
        path.AddLine(new PointF(rect.Left, rect.Bottom - roundWidth / 2f),
            new PointF(rect.Left, rect.Top + roundWidth / 2f));
        if (roundWidth > 0)
        {
            path.AddArc(new RectangleF(rect.Left, rect.Top, roundWidth, roundWidth), 180, 90);
        }
        path.AddLine(new PointF(rect.Left + roundWidth / 2f, rect.Top),
            new PointF(rect.Right - roundWidth / 2f, rect.Top));
        if (roundWidth > 0)
        {
            path.AddArc(new RectangleF(rect.Right - roundWidth, rect.Top,
                roundWidth, roundWidth), 270, 90);
        }
        // The last side runs diagonally from the top-right back to the bottom-left, which makes
        // the triangle.
        path.AddLine(new PointF(rect.Right, rect.Top + roundWidth / 2f),
            new PointF(rect.Left + (int)(roundWidth / 2f), rect.Bottom));
        path.CloseFigure();
        return path;
    }

    /// <summary>
    /// Returns round rect path.
    /// </summary>
    /// <param name="rect"></param>
    /// <param name="roundX"></param>
    /// <param name="roundY"></param>
    /// <returns></returns>
    public static GraphicsPath GetRoundRectPath(RectangleF rect, float roundX,
        float roundY)
    {
        // Each axis is clamped on its own, so corners may be elliptical; rounding is dropped only
        // when both values are zero or less.
        if (rect.Width < roundX)
        {
            roundX = rect.Width;
        }
        if (rect.Height < roundY)
        {
            roundY = rect.Height;
        }
        if (roundX <= 0 && roundY <= 0) // a normal rectangle
        {
            GraphicsPath pathEllips = new GraphicsPath();
            pathEllips.AddRectangle(rect);
            return pathEllips;
        }
        GraphicsPath path = new GraphicsPath();
        path.AddArc(new RectangleF(rect.Right - roundX, rect.Bottom - roundY,
            roundX, roundY), 0, 90);
        path.AddLine(new PointF(rect.Right - roundX / 2f,
            rect.Bottom), new PointF(rect.Left + roundX / 2f,
            rect.Bottom));
        path.AddArc(new RectangleF(rect.Left, rect.Bottom - roundY,
            roundX, roundY), 90, 90);
        path.AddLine(new PointF(rect.Left, rect.Bottom - roundY / 2f),
            new PointF(rect.Left, rect.Top + roundY / 2f));
        path.AddArc(new RectangleF(rect.Left, rect.Top, roundX, roundY),
            180, 90);
        path.AddLine(new PointF(rect.Left + roundX / 2f,
            rect.Top), new PointF(rect.Right - roundX / 2f,
            rect.Top));
        path.AddArc(new RectangleF(rect.Right - roundX, rect.Top,
            roundX, roundY), 270, 90);
        path.AddLine(new PointF(rect.Right, rect.Top + roundY / 2f),
            new PointF(rect.Right, rect.Bottom - roundY / 2f));
        path.CloseFigure();
        return path;
    }

    /// <summary>
    /// Returns graphics paths for cloud shape.
    /// </summary>
    /// <param name="bounds"></param>
    /// <param name="targetPoint"></param>
    /// <param name="connectorSize"></param>
    /// <returns></returns>
    public static List<GraphicsPath> GetCloudCalloutPath(RectangleF bounds,
        PointF targetPoint, float connectorSize)
    {
        var paths = new List<GraphicsPath>();
        paths.Add(ShapeLibrary.GetCloudPath(bounds));
        // The connector runs from the target to where the centre-to-target line leaves the bounds.
        // If it never does, the default (0, 0) point is used.
        var inter = DrawingUtils.GetIntersectionBetweenLineAndRectangle(
            bounds, new Line(bounds.GetCenterOfRectangle(), targetPoint)).GetValueOrDefault();
        var connectorMidLine = new Line(targetPoint, inter);
        float stepSumWithoutSpaces = 0;
        // The bubble sizes are 0.3, 0.5 and 0.7, summing to 1.5, so spaceSize = (3 - 1.5) / 2 / 3
        // = 0.25.
        for (int i = 0; i < 3; i++)
        {
            float fraction = (float)i / 3;
            float step = 0.3f + (fraction) * 0.6f;
            stepSumWithoutSpaces += step;
        }
        float spaceSize = (3f - stepSumWithoutSpaces) / 2 / 3;
        float connectorPathPosition = 0;
        // The bubbles sit at 0, 0.35 and about 0.77 along the connector, starting at the target,
        // and grow in size towards the cloud.
        for (int i = 0; i < 3; i++)
        {
            float step = 0.3f + ((float)i / 3 * 0.6f);
            var midPoint = connectorMidLine.GetPointOfLine(
                connectorPathPosition);
            connectorPathPosition += step / 3 + spaceSize;
            float min = Math.Min(bounds.Width, bounds.Height);
            // Bubbles scale with the cloud's shorter side: 40% of it in width and 30% in height,
            // times the step.
            float width = (float)(min * 0.4 * step);
            float height = (float)(min * 0.3 * step);
            paths.Add(ShapeLibrary.GetEllipsePath(
                new RectangleF(midPoint.X - width / 2,
                midPoint.Y - height / 2, width, height)));
        }
        return paths;
    }
}
