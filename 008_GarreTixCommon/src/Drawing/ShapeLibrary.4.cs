/*
 * Builds GDI+ geometry for small symbols. Each static method takes a target rectangle and returns
 * a new GraphicsPath or a PointF array placed inside it. The methods share no state and can be
 * called in any order. The semi-circles, drop, brace and parenthesis shapes are worked out from
 * the rectangle's edges and centre. The other shapes map fixed coordinate tables onto the
 * rectangle: the icon tables use a 1000-unit design square, the check and cross use a unit square,
 * and the document and stroke points use fixed fractions of the bounds. Returned paths are
 * disposable objects that the caller owns.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace GarreTix.Common.Drawing;
public static partial class ShapeLibrary
{
    /// <summary>
    /// returns the path for 2 semi-circles
    /// </summary>
    public static GraphicsPath GetTwoSemiCirclesPath(RectangleF bounds)
    {

        // A width or height of zero or less returns this empty path unchanged, so callers always
        // get a usable object.
        GraphicsPath path = new();
        if (bounds.Width > 0 && bounds.Height > 0)
        {
            // The pair is sized from the shorter side so that it stays round in a non-square
            // rectangle.
            float smallestDim = Math.Min(bounds.Width, bounds.Height);
            // A tenth of that side becomes the horizontal gap between the halves. For bounds
            // (0,0,100,50): smallestDim 50, gap 5, remainingHeight 45.
            float gap = smallestDim / 10;
            float remainingHeight = smallestDim - gap;
            // The square is centred vertically, and its X is set so that the two halves plus the
            // gap span smallestDim, centred horizontally. In the example the square is (25, 2.5,
            // 45, 45).
            RectangleF centreSquare = new(bounds.X + (bounds.Width - smallestDim) / 2, bounds.Y + (bounds.Height - remainingHeight) / 2, remainingHeight, remainingHeight);
            // GDI+ measures angles clockwise from the positive x axis. Starting at 90 and sweeping
            // 180 gives the left half, spanning x 25 to 47.5 in the example.
            path.AddPie(centreSquare.X, centreSquare.Y, centreSquare.Width, centreSquare.Height, 90, 180);
            RectangleF rightSquare = centreSquare;
            // Shifting the same square right by the gap and taking the 270 to 90 half gives the
            // right half, which spans 52.5 to 75. The whole pair then covers 25 to 75, exactly
            // smallestDim.
            rightSquare.X += gap;
            path.AddPie(rightSquare.X, rightSquare.Y, rightSquare.Width, rightSquare.Height, 270, 180);
        }
        return path;
    }
    /// <summary>
    /// Gives five polygon vertices as fractions of the square, running clockwise from the top-left.
    /// They use x from about 0.133 to 0.867 of the width, and a diagonal cuts the top-right corner.
    /// For a 30×30 square at the origin the points are (4,0), (4,30), (26,30), (26,8), (16,0). The
    /// diagonal end points are the same values used by GetDocumentCornerPoints.
    /// </summary>
    public static PointF[] GetDocumentOutlinePoints(RectangleF squareBounds)
    {
        return [new PointF(0.13333334F * squareBounds.Width + squareBounds.X, squareBounds.Y),
                 new PointF(0.13333334F * squareBounds.Width + squareBounds.X, 1F * squareBounds.Height + squareBounds.Y),
                 new PointF(0.8666667F * squareBounds.Width + squareBounds.X, 1F * squareBounds.Height + squareBounds.Y),
                 new PointF(0.8666667F * squareBounds.Width + squareBounds.X, 0.26666668F * squareBounds.Height + squareBounds.Y),
                 new PointF(0.53333336F * squareBounds.Width + squareBounds.X, squareBounds.Y)];
    }
    /// <summary>
    /// Gives the triangle under the cut corner of GetDocumentOutlinePoints. It repeats both
    /// diagonal end points and adds their inner meeting point (about 0.533 w, 0.267 h), so the two
    /// arrays line up when drawn with the same bounds.
    /// </summary>
    public static PointF[] GetDocumentCornerPoints(RectangleF squareBounds)
    {
        return [new PointF(0.53333336F * squareBounds.Width + squareBounds.X, squareBounds.Y),
                 new PointF(0.8666667F * squareBounds.Width + squareBounds.X, 0.26666668F * squareBounds.Height + squareBounds.Y),
                 new PointF(0.53333336F * squareBounds.Width + squareBounds.X, 0.26666668F * squareBounds.Height + squareBounds.Y)];
    }
    public static GraphicsPath GetDropPath(RectangleF bounds)
    {
        // All later coordinates come only from this rectangle. It is asked of DrawingUtils from a
        // 1:2 width-to-height size with middle-centre alignment, not from the raw bounds.
        RectangleF sizedBounds = DrawingUtils.GetBoundsWithinBounds(new SizeF(1, 2), bounds, true, ContentAlignment.MiddleCenter);
        GraphicsPath path = new();
        // The quarter-height offset is the vertical centre of the top arc's ellipse, which is half
        // the height of the rectangle. The curves join the arc there.
        float curveVOffset = sizedBounds.Height / 4;
        float curveTopOffset = sizedBounds.Height / 2;
        float curveHOffset = sizedBounds.Width / 2;
        // With this offset at zero, the upper Bezier control points sit exactly on the left and
        // right edges.
        float topCurveHOffset = 0;
        // The arc starts at 0° (right) and sweeps -180 through the top, so it ends at (X, Y +
        // H/4). That is exactly where the first Bezier starts, which keeps the outline continuous.
        path.AddArc(new RectangleF(sizedBounds.X, sizedBounds.Y, sizedBounds.Width, sizedBounds.Height / 2), 0, -180);
        // The left flank runs from the arc's left end down to the bottom centre point. Its first
        // control point is at half height on the left edge, which bulges the curve outward before
        // it narrows.
        path.AddBezier(new PointF(sizedBounds.X, sizedBounds.Y + curveVOffset), new PointF(sizedBounds.X + topCurveHOffset, sizedBounds.Bottom - curveTopOffset), new PointF(sizedBounds.X + curveHOffset, sizedBounds.Y + curveVOffset), new PointF(sizedBounds.X + curveHOffset, sizedBounds.Bottom));
        // The right flank mirrors the left one and ends at (Right, Y + H/4), the arc's starting
        // point. The path returns to its start but is not closed.
        path.AddBezier(new PointF(sizedBounds.X + curveHOffset, sizedBounds.Bottom), new PointF(sizedBounds.X + curveHOffset, sizedBounds.Y + curveVOffset), new PointF(sizedBounds.Right - topCurveHOffset, sizedBounds.Bottom - curveTopOffset), new PointF(sizedBounds.Right, sizedBounds.Y + curveVOffset));
        return path;
    }
    public static GraphicsPath GetLeftBracePath(RectangleF bounds)
    {

        GraphicsPath path = new();

        float cx = bounds.X + bounds.Width / 2;
        float cy = bounds.Y + bounds.Height / 2;
        // dx sets the size of each curl and is capped at a quarter of the height, so t + dx never
        // passes cy - dx and the straight runs are zero length or more. For bounds 20×100, dx =
        // min(10, 25) = 10.
        float dx = Math.Min(bounds.Width / 2, bounds.Height / 4);
        float r = bounds.Right;
        float l = bounds.X;
        float t = bounds.Y;
        float b = bounds.Bottom;
        // The stroke starts at the top-right corner and hooks into the vertical centre line,
        // reaching it dx below the top.
        path.AddBezier(new PointF(r, t), new PointF(cx, t), new PointF(cx, t), new PointF(cx, t + dx));

        path.AddLine(new PointF(cx, t + dx), new PointF(cx, cy - dx));
        // The upper half bends from the centre line out to the tip at the left edge at mid-height.
        // Its second control point, dx/2 left of centre, keeps the bend sharp near the tip.
        path.AddBezier(new PointF(cx, cy - dx), new PointF(cx, cy), new PointF(cx - dx / 2, cy), new PointF(l, cy));

        // This segment retraces the tip curve's control points in reverse, so the lower half
        // mirrors the upper one about cy.
        path.AddBezier(new PointF(l, cy), new PointF(cx - dx / 2, cy), new PointF(cx, cy), new PointF(cx, cy + dx));

        path.AddLine(new PointF(cx, cy + dx), new PointF(cx, b - dx));
        // The final hook ends at the bottom-right corner, matching the start at the top. The path
        // is left open.
        path.AddBezier(new PointF(cx, b - dx), new PointF(cx, b), new PointF(cx, b), new PointF(r, b));

        return path;
    }

    public static GraphicsPath GetRightBracePath(RectangleF bounds)
    {

        GraphicsPath path = new();

        float cx = bounds.X + bounds.Width / 2;
        float cy = bounds.Y + bounds.Height / 2;
        // Same construction as GetLeftBracePath, mirrored: it starts and ends on the left edge and
        // puts the tip at the right edge at mid-height.
        float dx = Math.Min(bounds.Width / 2, bounds.Height / 4);
        float l = bounds.X;
        float r = bounds.Right;
        float t = bounds.Y;
        float b = bounds.Bottom;
        path.AddBezier(new PointF(l, t), new PointF(cx, t), new PointF(cx, t), new PointF(cx, t + dx));

        path.AddLine(new PointF(cx, t + dx), new PointF(cx, cy - dx));
        path.AddBezier(new PointF(cx, cy - dx), new PointF(cx, cy), new PointF(cx + dx / 2, cy), new PointF(r, cy));

        path.AddBezier(new PointF(r, cy), new PointF(cx + dx / 2, cy), new PointF(cx, cy), new PointF(cx, cy + dx));

        path.AddLine(new PointF(cx, cy + dx), new PointF(cx, b - dx));
        path.AddBezier(new PointF(cx, b - dx), new PointF(cx, b), new PointF(cx, b), new PointF(l, b));
        return path;
    }

    public static GraphicsPath GetTopBracePath(RectangleF bounds)
    {

        GraphicsPath path = new();

        float cx = bounds.X + bounds.Width / 2;
        float cy = bounds.Y + bounds.Height / 2;
        // This is the brace rotated to horizontal: dy is capped at a quarter of the width, so l +
        // dy never passes cx - dy. For bounds 100×20, dy = 10.
        float dy = Math.Min(bounds.Height / 2, bounds.Width / 4);
        float l = bounds.X;
        float r = bounds.Right;
        float b = bounds.Bottom;
        float t = bounds.Y;

        // The stroke starts at the bottom-left corner and turns onto the horizontal centre line dy
        // to the right.
        path.AddBezier(new PointF(l, b), new PointF(l, cy), new PointF(l, cy), new PointF(l + dy, cy));

        path.AddLine(new PointF(l + dy, cy), new PointF(cx - dy, cy));
        // The tip rises to the top edge at the horizontal centre. The second half retraces these
        // control points, so it is symmetric about cx.
        path.AddBezier(new PointF(cx - dy, cy), new PointF(cx, cy), new PointF(cx, cy - dy / 2), new PointF(cx, t));

        path.AddBezier(new PointF(cx, t), new PointF(cx, cy - dy / 2), new PointF(cx, cy), new PointF(cx + dy, cy));

        path.AddLine(new PointF(cx + dy, cy), new PointF(r - dy, cy));
        // The stroke ends at the bottom-right corner, and the path is left open.
        path.AddBezier(new PointF(r - dy, cy), new PointF(r, cy), new PointF(r, cy), new PointF(r, b));
        return path;
    }

    public static GraphicsPath GetBottomBracePath(RectangleF bounds)
    {

        GraphicsPath path = new();

        float cx = bounds.X + bounds.Width / 2;
        float cy = bounds.Y + bounds.Height / 2;
        // Vertical mirror of GetTopBracePath: it starts and ends on the top edge, and its tip
        // points down to the bottom edge at cx.
        float dy = Math.Min(bounds.Height / 2, bounds.Width / 4);
        float l = bounds.X;
        float r = bounds.Right;
        float b = bounds.Bottom;
        float t = bounds.Y;

        path.AddBezier(new PointF(l, t), new PointF(l, cy), new PointF(l, cy), new PointF(l + dy, cy));

        path.AddLine(new PointF(l + dy, cy), new PointF(cx - dy, cy));
        path.AddBezier(new PointF(cx - dy, cy), new PointF(cx, cy), new PointF(cx, cy + dy / 2), new PointF(cx, b));

        path.AddBezier(new PointF(cx, b), new PointF(cx, cy + dy / 2), new PointF(cx, cy), new PointF(cx + dy, cy));

        path.AddLine(new PointF(cx + dy, cy), new PointF(r - dy, cy));
        path.AddBezier(new PointF(r - dy, cy), new PointF(r, cy), new PointF(r, cy), new PointF(r, t));
        return path;
    }

    public static GraphicsPath GetLeftParenthesisPath(RectangleF bounds)
    {

        GraphicsPath path = new();
        // Each end is a quarter of a circle fitted in a size × size square. Its horizontal reach
        // is size/2, so the 2 × width cap keeps the arc inside the bounds. For bounds 10×60: size
        // 20, radius 10, and the straight part runs from Y+10 to Y+50.
        float parenthesisSize = Math.Min(bounds.Width * 2, bounds.Height);
        float dx = parenthesisSize;
        float dy = parenthesisSize;
        RectangleF topRect = new(bounds.X, bounds.Y, dx, dy);
        RectangleF bottomRect = new(bounds.X, (bounds.Y + bounds.Height) - dy, dx, dy);
        // The arc sweeps -90 from the top of the ellipse (270) to its left point (180). It starts
        // size/2 in from the left edge and ends on that edge.
        path.AddArc(topRect, 270, -90);
        // When size equals the height, the line has zero length and the two arcs meet at
        // mid-height.
        path.AddLine(new PointF(bounds.X, bounds.Y + dy / 2), new PointF(bounds.X, (bounds.Y + bounds.Height) - dy / 2));
        // The lower arc runs from the left point (180) to the bottom of the ellipse (90). The path
        // is left open.
        path.AddArc(bottomRect, 180, -90);
        return path;
    }

    public static GraphicsPath GetRightParenthesisPath(RectangleF bounds)
    {

        GraphicsPath path = new();
        float parenthesisSize = Math.Min(bounds.Width * 2, bounds.Height);
        float dx = parenthesisSize;
        float dy = parenthesisSize;
        RectangleF topRect = new(bounds.Right - dx, bounds.Y, dx, dy);
        RectangleF bottomRect = new(bounds.Right - dx, (bounds.Y + bounds.Height) - dy, dx, dy);
        // Mirror of the left parenthesis. The squares are right-aligned, and the arcs sweep +90
        // from top to right and from right to bottom, so the straight part lies on the right edge.
        path.AddArc(topRect, 270, 90);
        path.AddLine(new PointF(bounds.Right, bounds.Y + dy / 2), new PointF(bounds.Right, (bounds.Y + bounds.Height) - dy / 2));
        path.AddArc(bottomRect, 0, 90);
        return path;
    }

    public static GraphicsPath GetTopParenthesisPath(RectangleF bounds)
    {

        GraphicsPath path = new();
        // This is the parenthesis turned horizontal: size is capped at twice the height, so each
        // arc's vertical reach of size/2 stays within the bounds.
        float parenthesisSize = Math.Min(bounds.Height * 2, bounds.Width);
        float dx = parenthesisSize;
        float dy = parenthesisSize;
        RectangleF topRect = new(bounds.X, bounds.Y, dx, dy);
        RectangleF bottomRect = new(bounds.X + bounds.Width - dx, bounds.Y, dx, dy);
        // topRect holds the left end here. Its arc goes from the left point (180) up to the top
        // (270), the line runs along the top edge, and the arc in bottomRect goes from top (270)
        // to right (0).
        path.AddArc(topRect, 180, 90);
        path.AddLine(new PointF(bounds.X + dx / 2, bounds.Y), new PointF(bounds.X + bounds.Width - dx / 2, bounds.Y));
        path.AddArc(bottomRect, 270, 90);
        return path;
    }

    public static GraphicsPath GetBottomParenthesisPath(RectangleF bounds)
    {

        GraphicsPath path = new();
        float parenthesisSize = Math.Min(bounds.Height * 2, bounds.Width);
        float dx = parenthesisSize;
        float dy = parenthesisSize;
        RectangleF topRect = new(bounds.X, bounds.Bottom - dy, dx, dy);
        RectangleF bottomRect = new(bounds.X + bounds.Width - dx, bounds.Bottom - dy, dx, dy);
        // The squares sit against the bottom edge, and the arcs sweep -90 from left down to bottom
        // and from bottom up to right, so the straight part lies along the bottom edge.
        path.AddArc(topRect, 180, -90);
        path.AddLine(new PointF(bounds.X + dx / 2, bounds.Bottom), new PointF(bounds.X + bounds.Width - dx / 2, bounds.Bottom));
        path.AddArc(bottomRect, 90, -90);
        return path;
    }

    public static GraphicsPath GetInfoPath(RectangleF bounds)
    {
        // The points are in a 0–1000 design square, and the second array gives the GDI+ point type
        // for each point, paired by index. Adding or removing a point needs a matching type entry.
        GraphicsPath graphicsPath = new([new PointF(499.904F, 0F), new PointF(776.0707F, 0F), new PointF(1000F, 223.7373F), new PointF(1000F, 499.904F), new PointF(1000F, 776.0707F), new PointF(776.0707F, 1000F), new PointF(499.904F, 1000F), new PointF(223.9293F, 1000F), new PointF(0F, 776.0707F), new PointF(0F, 499.904F), new PointF(0F, 223.7373F), new PointF(223.9293F, 0F), new PointF(499.904F, 0F), new PointF(440.5608F, 227.5783F), new PointF(591.8955F, 227.5783F), new PointF(591.8955F, 330.3246F), new PointF(440.5608F, 330.3246F), new PointF(440.5608F, 227.5783F), new PointF(440.5608F, 377.3766F), new PointF(591.8955F, 377.3766F), new PointF(591.8955F, 772.2297F), new PointF(440.5608F, 772.2297F), new PointF(440.5608F, 377.3766F)], [0, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 0, 1, 1, 1, 1, 0, 1, 1, 1, 1]);
        using var matrix = new Matrix();
        // Scaling comes before translating. If the order were reversed, the offset would be scaled
        // too. For bounds (10,20,50,50), design point (1000,500) goes to (50,25) and then to
        // (60,45). Non-square bounds stretch the shape.
        matrix.Scale(bounds.Width / 1000, bounds.Height / 1000);
        graphicsPath.Transform(matrix);
        using var matrix2 = new Matrix();
        // Both matrices are disposed by the using declarations once the method returns. The
        // transformed path keeps its own coordinates.
        matrix2.Translate(bounds.X, bounds.Y);
        graphicsPath.Transform(matrix2);
        return graphicsPath;
    }

    public static GraphicsPath GetQuestionPath(RectangleF bounds)
    {
        // Same layout and transform steps as GetInfoPath: a 1000-unit table, with types paired by
        // index, mapped into bounds by scaling and then offsetting.
        GraphicsPath graphicsPath = new([new PointF(499.904F, 0F), new PointF(776.0707F, 0F), new PointF(1000F, 223.9293F), new PointF(1000F, 499.904F), new PointF(1000F, 776.0707F), new PointF(776.0707F, 1000F), new PointF(499.904F, 1000F), new PointF(223.7373F, 1000F), new PointF(0F, 776.0707F), new PointF(0F, 499.904F), new PointF(0F, 223.9293F), new PointF(223.7373F, 0F), new PointF(499.904F, 0F), new PointF(568.6576F, 625.1201F), new PointF(405.2237F, 625.1201F), new PointF(405.2237F, 608.6038F), new PointF(405.2237F, 580.7567F), new PointF(408.4886F, 558.2869F), new PointF(414.8262F, 540.8104F), new PointF(420.9718F, 523.526F), new PointF(430.3822F, 507.5859F), new PointF(442.6733F, 493.1823F), new PointF(455.1565F, 478.9706F), new PointF(483.1957F, 453.6201F), new PointF(526.7908F, 417.5149F), new PointF(549.8367F, 398.502F), new PointF(561.5518F, 381.2176F), new PointF(561.5518F, 365.4696F), new PointF(561.5518F, 349.5295F), new PointF(556.7505F, 337.2383F), new PointF(547.3401F, 328.5961F), new PointF(538.1218F, 319.7619F), new PointF(523.9101F, 315.5368F), new PointF(505.0893F, 315.5368F), new PointF(484.54F, 315.5368F), new PointF(467.6397F, 322.2585F), new PointF(454.3883F, 335.7019F), new PointF(440.9449F, 348.9533F), new PointF(432.4947F, 372.5754F), new PointF(428.6537F, 405.9919F), new PointF(262.5312F, 385.4427F), new PointF(268.1006F, 324.179F), new PointF(290.3783F, 275.0144F), new PointF(329.3643F, 237.7569F), new PointF(368.1582F, 200.3073F), new PointF(427.6935F, 181.8706F), new PointF(507.778F, 181.8706F), new PointF(570.194F, 181.8706F), new PointF(620.7029F, 194.7379F), new PointF(659.1127F, 220.8565F), new PointF(711.3501F, 256.0015F), new PointF(737.4688F, 303.0536F), new PointF(737.4688F, 362.0127F), new PointF(737.4688F, 386.2109F), new PointF(730.555F, 409.6409F), new PointF(717.1116F, 432.4947F), new PointF(703.8602F, 454.9645F), new PointF(676.2051F, 482.6195F), new PointF(634.7225F, 515.46F), new PointF(605.9151F, 538.3138F), new PointF(587.4784F, 556.7505F), new PointF(580.1805F, 570.5781F), new PointF(572.4985F, 584.5977F), new PointF(568.6576F, 602.6503F), new PointF(568.6576F, 625.1201F), new PointF(399.6543F, 668.139F), new PointF(574.6111F, 668.139F), new PointF(574.6111F, 821.9704F), new PointF(399.6543F, 821.9704F), new PointF(399.6543F, 668.139F)], [0, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 0, 1, 1, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 1, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 0, 1, 1, 1, 1]);
        using var matrix = new Matrix();
        matrix.Scale(bounds.Width / 1000, bounds.Height / 1000);
        graphicsPath.Transform(matrix);
        using var matrix2 = new Matrix();
        matrix2.Translate(bounds.X, bounds.Y);
        graphicsPath.Transform(matrix2);
        return graphicsPath;
    }

    public static GraphicsPath GetWarningPath(RectangleF bounds)
    {
        // Same layout and transform steps as GetInfoPath, with its own point and type tables.
        GraphicsPath graphicsPath = new([new PointF(563.48F, 36.58742F), new PointF(986.5115F, 769.1788F), new PointF(1000F, 792.6151F), new PointF(1000F, 819.2547F), new PointF(986.5115F, 842.5223F), new PointF(973.0231F, 865.7899F), new PointF(949.9241F, 879.2783F), new PointF(922.9472F, 879.2783F), new PointF(77.05277F, 879.2783F), new PointF(50.07587F, 879.2783F), new PointF(26.9769F, 865.7899F), new PointF(13.48845F, 842.5223F), new PointF(0F, 819.2547F), new PointF(0F, 792.6151F), new PointF(13.48845F, 769.1788F), new PointF(436.52F, 36.58742F), new PointF(450.0084F, 13.31984F), new PointF(473.1074F, 0F), new PointF(499.9157F, 0F), new PointF(526.8926F, 0F), new PointF(549.9916F, 13.31984F), new PointF(563.48F, 36.58742F), new PointF(425.0548F, 274.1527F), new PointF(574.9452F, 274.1527F), new PointF(574.9452F, 389.479F), new PointF(545.7764F, 621.3117F), new PointF(453.0433F, 621.3117F), new PointF(425.0548F, 389.479F), new PointF(425.0548F, 274.1527F), new PointF(429.9444F, 656.7189F), new PointF(570.0557F, 656.7189F), new PointF(570.0557F, 780.3068F), new PointF(429.9444F, 780.3068F), new PointF(429.9444F, 656.7189F)], [0, 1, 3, 3, 3, 3, 3, 3, 1, 3, 3, 3, 3, 3, 3, 1, 3, 3, 3, 3, 3, 3, 0, 1, 1, 1, 1, 1, 1, 0, 1, 1, 1, 1]);
        using var matrix = new Matrix();
        matrix.Scale(bounds.Width / 1000, bounds.Height / 1000);
        graphicsPath.Transform(matrix);
        using var matrix2 = new Matrix();
        matrix2.Translate(bounds.X, bounds.Y);
        graphicsPath.Transform(matrix2);
        return graphicsPath;
    }

    public static GraphicsPath GetErrorPath(RectangleF bounds)
    {
        // Same layout and transform steps as GetInfoPath. The trailing comma in the point list
        // adds no element.
        GraphicsPath graphicsPath = new([new PointF(499.904F, 0F), new PointF(776.0707F, 0F), new PointF(1000F, 223.9293F), new PointF(1000F, 500.096F), new PointF(1000F, 776.2627F), new PointF(776.0707F, 1000F), new PointF(499.904F, 1000F), new PointF(223.7373F, 1000F), new PointF(0F, 776.2627F), new PointF(0F, 500.096F), new PointF(0F, 223.9293F), new PointF(223.7373F, 0F), new PointF(499.904F, 0F), new PointF(333.7814F, 213.9428F), new PointF(499.7119F, 379.8733F), new PointF(665.0663F, 213.9428F), new PointF(785.2891F, 333.5894F), new PointF(619.5506F, 499.5199F), new PointF(786.6334F, 666.2186F), new PointF(665.0663F, 786.0573F), new PointF(499.3278F, 620.1268F), new PointF(333.7814F, 786.0573F), new PointF(213.5587F, 666.4106F), new PointF(379.2971F, 500.4801F), new PointF(213.3666F, 334.9337F), new PointF(333.7814F, 213.9428F),], [
        0, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1]);
        using var matrix = new Matrix();
        matrix.Scale(bounds.Width / 1000, bounds.Height / 1000);
        graphicsPath.Transform(matrix);
        using var matrix2 = new Matrix();
        matrix2.Translate(bounds.X, bounds.Y);
        graphicsPath.Transform(matrix2);
        return graphicsPath;
    }

    /// <summary>
    /// Returns six loose points, not a path, so the caller decides how to join them. Each point is
    /// a fixed fraction of the bounds plus the bounds origin. For bounds (0,0,14,12), the first
    /// point is (3,2).
    /// </summary>
    public static PointF[] GetStroke(RectangleF bounds)
    {
        float left = bounds.X;
        float top = bounds.Y;
        float width = bounds.Width;
        float height = bounds.Height;
        return new PointF[] {
            new PointF((0.214286F * width) + left, (0.166667F * height) + top),
            new PointF((0.142857F * width) + left, (0.5F * height) + top),
            new PointF((0.571429F * width) + left, (0.166667F * height) + top),
            new PointF((0.285714F * width) + left, (0.833333F * height) + top),
            new PointF((0.857143F * width) + left, (0.333333F * height) + top),
            new PointF((0.714286F * width) + left, (0.583333F * height) + top)};
    }

    public static GraphicsPath GetMagnifierGlass(RectangleF bounds)
    {
        // The coordinates are in the same 1000-unit design square as the other icons.
        PointF[] points = [new PointF(346.3925F, 0F), new PointF(537.6838F, 0F), new PointF(692.67F, 155.1011F), new PointF(692.67F, 346.2776F), new PointF(692.67F, 413.6029F), new PointF(673.4835F, 476.4476F), new PointF(640.1655F, 529.6415F), new PointF(1000F, 889.4761F), new PointF(889.4761F, 1000F), new PointF(529.6415F, 640.1655F), new PointF(476.4476F, 673.3686F), new PointF(413.6029F, 692.67F), new PointF(346.2776F, 692.67F), new PointF(154.9862F, 692.67F), new PointF(0F, 537.5689F), new PointF(0F, 346.3925F), new PointF(0F, 155.1011F), new PointF(155.1011F, 0.1148897F), new PointF(346.2776F, 0.1148897F), new PointF(346.2776F, 123.966F), new PointF(469.2096F, 123.966F), new PointF(568.8189F, 223.5754F), new PointF(568.8189F, 346.5074F), new PointF(568.8189F, 469.4393F), new PointF(469.2096F, 569.0487F), new PointF(346.2776F, 569.0487F), new PointF(223.3456F, 569.0487F), new PointF(123.7362F, 469.4393F), new PointF(123.7362F, 346.5074F), new PointF(123.7362F, 223.5754F), new PointF(223.3456F, 123.966F), new PointF(346.2776F, 123.966F)];
        byte[] bytes = [0, 3, 3, 3, 3, 3, 3, 1, 1, 1, 3, 3, 3, 3, 3, 3, 3, 3, 3, 0, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3];
        // This uses DrawingUtils.ScaleAndOffsetPoints, not Matrix transforms. It passes the bounds
        // location and a per-axis scale of size/1000, and the path is built from the points that
        // come back.
        return new GraphicsPath(DrawingUtils.ScaleAndOffsetPoints(points, bounds.Location, new SizeF(bounds.Width / 1000, bounds.Height / 1000)), bytes);
    }

    public static PointF[] GetCheck(RectangleF bounds)
    {
        // These coordinates lie in a unit square, so the bounds size itself is passed as the
        // scale. For bounds (0,0,20,20), the second point maps to about (7.1, 20).
        return DrawingUtils.ScaleAndOffsetPoints([
            new PointF(0.999999F, 0.400899F),
            new PointF(0.356136F, 1F),
            new PointF(0F, 0.667402F),
            new PointF(0F, 0.343458F),
            new PointF(0.356136F, 0.745291F),
            new PointF(0.999999F, 0F)], bounds.Location, new SizeF(bounds.Width, bounds.Height));
    }
    public static PointF[] GetCross(RectangleF bounds)
    {
        // These twelve unit-square points trace the outline in order. The tiny negative values and
        // the 0.9999999 entries put those points on the edges of the bounds after scaling.
        return DrawingUtils.ScaleAndOffsetPoints(
            [new PointF(-1.117587E-08F, 0.7771365F),
            new PointF(0.2228441F, 0.9999999F),
            new PointF(0.4999903F, 0.7228537F),
            new PointF(0.7771365F, 0.9999999F),
            new PointF(0.9999999F, 0.7771365F),
            new PointF(0.7228537F, 0.5000097F),
            new PointF(0.9999999F, 0.2228634F),
            new PointF(0.7771365F, -1.117587E-08F),
            new PointF(0.4999903F, 0.2771462F),
            new PointF(0.2228441F, -1.117587E-08F),
            new PointF(-1.117587E-08F, 0.2228634F),
            new PointF(0.2771462F, 0.5000097F),], bounds.Location, new SizeF(bounds.Width, bounds.Height));
    }
}
