/*
 * Builds GDI+ outline paths for a set of icons and shapes that callers fill or stroke. Most shapes
 * are hard-coded as point and point-type arrays in a unit square running from 0 to 1 on both axes,
 * and AdjustPath then scales and moves them into the caller's bounds. Shapes that take
 * preserveRatio first replace the bounds with a rectangle from DrawingUtils.GetBoundsWithinBounds,
 * sized from a per-shape width constant. The drop and clock-hand shapes are computed from the
 * bounds and placed with Matrix rotations. No state is shared between calls, and every method
 * returns newly created GraphicsPath objects that the caller owns and must dispose.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using GarreTix.Common.Geometry;

namespace GarreTix.Common.Drawing;

/// <summary>
/// A data object containing methods for drawing a set of common graphics objects.
/// The shape of each object is independent of its size and can be drawn to any
/// size in any location since they are all specified in a floating point space of 0 to 1.
/// </summary>
public static partial class ShapeLibrary
{
    /// <summary>Get all four objects of the mouse with buttons icon.</summary>
    /// <param name="bounds">The bounds of the mouse icon.</param>
    /// <returns>An array of four graphics paths that constitute the mouse with buttons icon.</returns>
    public static GraphicsPath[] GetMouseWithButtons(RectangleF bounds)
    {
        // The mouse body outline in unit coordinates. Values such as 1.821063E-07 are effectively
        // zero. The type array is matched to the point array index by index, and both hold 30
        // entries, so adding or removing a point needs a matching type entry.
        GraphicsPath mouse = new GraphicsPath(new PointF[] { new(0.9999997f, 0.652961f), new(0.9999997f, 0.8446253f), new(0.7761422f, 1), new(0.5000001f, 1), new(0.5000155f, 1), new(0.4999844f, 1), new(0.5000001f, 1), new(0.2238578f, 1), new(1.821063E-07f, 0.8446255f), new(1.821063E-07f, 0.652961f), new(1.821063E-07f, 0.652961f), new(1.821063E-07f, 0.652961f), new(1.821063E-07f, 0.652961f), new(1.821063E-07f, 0.652961f), new(1.821063E-07f, 0.3470394f), new(1.821063E-07f, 0.3470395f), new(-3.903551E-08f, 0.1553752f), new(0.2238572f, 4.822761E-07f), new(0.4999994f, 2.915412E-07f), new(0.5000001f, 2.915412E-07f), new(0.5000001f, 2.915412E-07f), new(0.4999992f, 3.296882E-07f), new(0.7761413f, -1.363452E-08f), new(0.9999992f, 0.1553744f), new(0.9999997f, 0.3470393f), new(0.9999997f, 0.3470394f), new(0.9999997f, 0.3470394f), new(0.9999997f, 0.3470395f), new(0.9999999f, 0.3470394f), new(0.9999999f, 0.652961f) },
            new byte[] { 0, 3, 3, 3, 1, 1, 1, 3, 3, 3, 3, 3, 3, 1, 1, 1, 3, 3, 3, 1, 1, 1, 3, 3, 3, 3, 3, 3, 1, 129 });
        // The left button covers x from 0 to about 0.4999844 and the upper 0.4383564 of the
        // height. Its right edge shares the vertical seam at x ≈ 0.4999844 with the right button,
        // so the two meet without a gap.
        GraphicsPath leftButton = new GraphicsPath(new PointF[] { new(0.4999844f, 2.915412E-07f), new(0.4999844f, 2.915412E-07f), new(0.4999844f, 0.4383564f), new(1.821063E-07f, 0.4383564f), new(1.821063E-07f, 0.3470394f), new(1.821063E-07f, 0.1561646f), new(0.2250023f, 2.915412E-07f), new(0.4999844f, 2.915412E-07f) }, new byte[] { 0, 1, 1, 1, 1, 3, 3, 131 });
        // Mirror of the left button on the right half. It starts and ends on the same seam point,
        // and its lower edge is the same y value of 0.4383564.
        GraphicsPath rightButton = new GraphicsPath(new PointF[] { new(0.4999844f, 2.915412E-07f), new(0.7749977f, 2.915412E-07f), new(0.9999999f, 0.1561646f), new(0.9999999f, 0.3470394f), new(0.9999999f, 0.4383564f), new(0.4999844f, 0.4383564f), new(0.4999844f, 2.915412E-07f) }, new byte[] { 0, 3, 3, 3, 1, 1, 129 });
        // The wheel is a narrow rounded shape centred near x 0.5, spanning y from about 0.163 to
        // 0.377. That places it inside the band the two buttons cover, across their shared seam.
        GraphicsPath wheel = new GraphicsPath(new PointF[] { new(0.551798f, 0.3407402f), new(0.551798f, 0.3606012f), new(0.5286002f, 0.3767017f), new(0.4999844f, 0.3767017f), new(0.4999844f, 0.3767018f), new(0.4999844f, 0.3767018f), new(0.4999844f, 0.3767017f), new(0.4713685f, 0.3767018f), new(0.4481708f, 0.3606012f), new(0.4481708f, 0.3407402f), new(0.4481708f, 0.1992021f), new(0.4481707f, 0.179341f), new(0.4713684f, 0.1632405f), new(0.4999844f, 0.1632404f), new(0.4999844f, 0.1632405f), new(0.4999844f, 0.1632405f), new(0.4999844f, 0.1632405f), new(0.5286001f, 0.1632404f), new(0.551798f, 0.179341f), new(0.551798f, 0.199202f), new(0.551798f, 0.199202f), new(0.551798f, 0.1992021f), new(0.551798f, 0.1992021f), new(0.5517981f, 0.1992021f), new(0.5517981f, 0.3407402f) }, new byte[] { 0, 3, 3, 3, 1, 1, 1, 3, 3, 3, 1, 3, 3, 3, 1, 1, 1, 3, 3, 3, 3, 3, 3, 1, 129 });

        // All four paths are transformed in place with the same bounds, so they keep their
        // relative layout. Example: bounds (10, 20, 40, 80) moves the buttons' lower edge at y
        // 0.4383564 to 20 + 0.4383564 × 80 ≈ 55.07.
        AdjustPath(mouse, bounds);
        AdjustPath(leftButton, bounds);
        AdjustPath(rightButton, bounds);
        AdjustPath(wheel, bounds);
        // Callers index the result by position: 0 is the body, 1 the left button, 2 the right
        // button and 3 the wheel. If drawn in array order, later paths paint over earlier ones.
        return new GraphicsPath[] { mouse, leftButton, rightButton, wheel };
    }

    /// <summary>
    /// Adjust a normalized path to fit within bounds of a certain size and
    /// location relative to the origin.
    /// </summary>
    /// <param name="path">The input normalized path.</param>
    /// <param name="bounds">The size and location of the output path.</param>
    public static void AdjustPath(GraphicsPath path, RectangleF bounds)
    {
        // A new Matrix starts as the identity, so the scale below is the first operation it holds.
        Matrix matrix = new();
        // Scales unit coordinates to the bounds' size, so x runs from 0 to Width and y from 0 to
        // Height.
        matrix.Scale(bounds.Width, bounds.Height);
        // Append makes the offset apply after the scale, so the bounds' position itself is not
        // multiplied by the size. Net mapping: (x, y) becomes (X + x × Width, Y + y × Height).
        // Example: bounds (10, 20, 100, 50) sends (0.5, 1) to (60, 70).
        matrix.Translate(bounds.X, bounds.Y, MatrixOrder.Append);
        // The caller's path is changed in place, so a path must only be adjusted once. Passing an
        // already adjusted path scales it a second time.
        path.Transform(matrix);
    }

    /// <summary>
    /// Adjust a normalized path to fit within a sub-rectangle
    /// of the origin bounds.
    /// </summary>
    /// <param name="normalizedPath">The input and scaled path.</param>
    /// <param name="bounds">The width, height and location of the output path.</param>
    /// <returns>The scaled path.</returns>
    public static GraphicsPath GetShape(GraphicsPath normalizedPath, RectangleF bounds)
    {
        // Copies the points, types and fill mode into a new path, then applies the same
        // scale-then-translate mapping as AdjustPath. The normalized input stays untouched and can
        // be reused for any number of bounds.
        GraphicsPath result = new(normalizedPath.PathPoints, normalizedPath.PathTypes, normalizedPath.FillMode);
        Matrix matrix = new();
        matrix.Scale(bounds.Width, bounds.Height);
        matrix.Translate(bounds.X, bounds.Y, MatrixOrder.Append);
        result.Transform(matrix);
        return result;
    }

    /// <summary>
    /// Create a graphics path of one hand of a clock. Picture it as a
    /// square with a clock inside and a hand pointing towards the 12
    /// o'clock position.
    /// </summary>
    /// <param name="bounds">The bounds of the containing square.</param>
    /// <param name="position">The current position of the hand with 0.0 at noon and 1.0 at noon 24 hours later.</param>
    /// <param name="length">The length of the hand in number of radius increments. 1.0 makes it reach the edge of the clock.</param>
    /// <param name="thickness">The thickness of the clock hand in box widths.</param>
    /// <returns>A graphics path of a clock's hand, relative to the specified bounds.</returns>
    public static GraphicsPath GetClockHand(RectangleF bounds, float position, float length, float thickness)
    {

        GraphicsPath handPath = new();
        // The layout is done in a square whose side is bounds.Width, anchored at the bounds'
        // corner, and stretched to the real height only at the end. The point returned for that
        // square is the pivot for the whole hand.
        PointF centerPoint = DrawingUtils.GetCenterOfRectangle(new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Width));
        // length counts half-widths of the square. Example: Width 100 and length 0.8 give a hand
        // 40 long.
        float handLength = bounds.Width / 2.0f * length;
        // thickness counts whole widths, not half-widths. Example: Width 100 and thickness 0.04
        // give a hand 4 wide.
        float handThickness = bounds.Width / 1.0f * thickness;
        // The rectangle's bottom edge is centred on the pivot, and it extends upward, so before
        // rotation the hand points straight up. Example: pivot (50, 50), length 40, thickness 4
        // gives x 48 to 52 and y 10 to 50.
        handPath.AddRectangle(new RectangleF(centerPoint.X - handThickness / 2.0f, centerPoint.Y - handLength, handThickness, handLength));
        Matrix rotationMatrix = new();
        // One full turn per unit of position: 0.25 gives 90 degrees and 0.5 gives 180. Values
        // above 1 keep turning, and negative values turn the other way.
        float angle = position * 360.0f;
        // The rotation is about the pivot, so the hand's base stays put. On a y-down surface a
        // positive angle turns clockwise, so 90 degrees swings the upward hand to point right.
        rotationMatrix.RotateAt(angle, centerPoint, MatrixOrder.Append);
        // This step and the next two scale y about the bounds' top edge, not about the origin. The
        // path is moved to the origin first so that the edge stays fixed.
        rotationMatrix.Translate(-bounds.X, -bounds.Y, MatrixOrder.Append);
        // Stretches the square layout to the real bounds height. Example: bounds (0, 0, 100, 50)
        // gives a factor of 0.5, so a pivot at y 50 lands at 25 and a hand tip at y 10 lands at 5.
        // Because this comes after the rotation, on non-square bounds a tilted hand is squashed
        // with the face and changes apparent length and width with angle.
        rotationMatrix.Scale(1, bounds.Height / bounds.Width, MatrixOrder.Append);
        // Moves the path back, so the bounds' top edge is the same before and after the scale.
        rotationMatrix.Translate(bounds.X, bounds.Y, MatrixOrder.Append);
        handPath.Transform(rotationMatrix);
        return handPath;
    }

    /// <summary>
    /// Get a 'drop' path object. It looks like a balloon with a half circle on top
    /// and a point on the bottom. There is a point like this at the end of each
    /// connector that represents which direction the connector exits its attachment point.
    /// </summary>
    /// <param name="bounds">The bounds within which to contain the drop.</param>
    /// <param name="length">The length of the drop beyond the circle as a fraction of the height of the bounds.</param>
    /// <returns>A graphics path object representing a drop.</returns>
    public static GraphicsPath GetDropPath(RectangleF bounds, float length)
    {
        GraphicsPath dropPath = new();
        // width and depth are half the bounds' width and height. On-curve points sit at the bottom
        // centre, the side middles and the tip.
        var width = bounds.Width / 2;
        var depth = bounds.Height / 2;
        // Each control point is offset from its neighbouring on-curve point by this fraction of
        // the half-width or half-height, which sets how full the curved sides are.
        var kappa = 0.55191493f;
        // bottom is how far the tip reaches past bounds.Y. Example: height 20 and length 0.5 give
        // 10.
        var bottom = bounds.Height * length;

        // Thirteen points are a start point plus four cubic segments of three points each. The
        // outline runs from the bottom centre to the right middle, then to the tip at (centre x, Y
        // − bottom), then to the left middle, and back to the bottom centre. Example: bounds (0,
        // 0, 20, 20) with length 0.5 puts the tip at (10, −10), above the bounds. A length of 0
        // puts it on the top edge.
        dropPath.AddBeziers(
            new PointF(bounds.X + width, bounds.Bottom),
            new PointF(bounds.X + width + width * kappa, bounds.Bottom),
            new PointF(bounds.Right, bounds.Y + depth + depth * kappa),
            new PointF(bounds.Right, bounds.Y + depth),
            new PointF(bounds.Right, bounds.Y + depth - depth * kappa),
            new PointF(bounds.X + width + width * kappa, bounds.Y),
            new PointF(bounds.X + width, bounds.Y - bottom),
            new PointF(bounds.X + width - width * kappa, bounds.Y),
            new PointF(bounds.X, bounds.Y + depth - depth * kappa),
            new PointF(bounds.X, bounds.Y + depth),
            new PointF(bounds.X, bounds.Y + depth + depth * kappa),
            new PointF(bounds.X + width - width * kappa, bounds.Bottom),
            new PointF(bounds.X + width, bounds.Bottom));
        // The figure is not closed explicitly but ends on its start point, so the outline is
        // continuous. Filling treats an open figure as closed.
        return dropPath;
    }

    /// <summary>
    /// Get a drop path that points at a specific spot.
    /// </summary>
    /// <param name="bounds">The bounds within which to contain the drop.</param>
    /// <param name="tip">The point to which the drop should point assuming the
    /// shape starts with its bottom tip at the center of the bounds and points downwards
    /// from there at 0 degrees.</param>
    /// <returns>A graphics path object representing a drop.</returns>
    public static GraphicsPath GetDropPath(RectangleF bounds, PointF tip)
    {
        // The returned point is both the start of the measuring line and the pivot of the final
        // rotation.
        PointF center = DrawingUtils.GetCenterOfRectangle(bounds);
        // The line's length sets how far the tip reaches, and its angle sets which way the drop
        // turns.
        Line line = new(center, tip);
        GraphicsPath dropPath = new();
        var width = bounds.Width / 2;
        var depth = bounds.Height / 2;
        var kappa = 0.55191493f;
        // Chosen so the tip ends up exactly one line-length from the centre before rotation: tip y
        // = Y − (length − H/2) = (Y + H/2) − length. Example: bounds (0, 0, 20, 20), centre (10,
        // 10) and tip (10, 40) give length 30 and bottom 20, so the tip sits at (10, −20). A tip
        // nearer than H/2 makes bottom negative and pulls the point below the top edge.
        var bottom = (float)(line.GetLength()) - bounds.Height / 2;

        // Same outline as the length-based overload; only the tip height differs.
        dropPath.AddBeziers(
            new PointF(bounds.X + width, bounds.Bottom),
            new PointF(bounds.X + width + width * kappa, bounds.Bottom),
            new PointF(bounds.Right, bounds.Y + depth + depth * kappa),
            new PointF(bounds.Right, bounds.Y + depth),
            new PointF(bounds.Right, bounds.Y + depth - depth * kappa),
            new PointF(bounds.X + width + width * kappa, bounds.Y),
            new PointF(bounds.X + width, bounds.Y - bottom),
            new PointF(bounds.X + width - width * kappa, bounds.Y),
            new PointF(bounds.X, bounds.Y + depth - depth * kappa),
            new PointF(bounds.X, bounds.Y + depth),
            new PointF(bounds.X, bounds.Y + depth + depth * kappa),
            new PointF(bounds.X + width - width * kappa, bounds.Bottom),
            new PointF(bounds.X + width, bounds.Bottom));
        Matrix rotationMatrix = new();
        // The rotation is the only transform applied, so the drop keeps its size and only its
        // direction changes.
        float angle = (float)(line.GetAngle());
        // Rotates about the centre by 180 minus the angle Line.GetAngle reports, which RotateAt
        // reads as degrees, clockwise on a y-down surface. Example: an angle of 90 turns the path
        // by 90, swinging the upward tip to point right.
        rotationMatrix.RotateAt(180-angle, center);
        dropPath.Transform(rotationMatrix);
        return dropPath;
    }

    /// <summary>Get a mobile signal icon using a designated bounds.</summary>
    /// <param name="bounds">The bounds of the mobile signal icon.</param>
    /// <returns>A graphics path representing the mobile signal icon.</returns>
    public static GraphicsPath GetMobileSignalIcon(RectangleF bounds)
    {
        // Four closed rectangles, each built as Start, three Lines and a close. Every bar is about
        // 0.1724 wide and reaches the bottom edge. They are listed from right to left with tops at
        // 0, 0.25, 0.5 and 0.75, so the tallest bar is on the right.
        GraphicsPath result = new(new[]{
                new PointF(0.8275715f, -1.676381E-08f),
                new PointF(0.9999999f, -1.676381E-08f),
                new PointF(0.9999999f, 0.9999999f),
                new PointF(0.8275715f, 0.9999999f),
                new PointF(0.5517252f, 0.25f),
                new PointF(0.7241536f, 0.25f),
                new PointF(0.7241536f, 0.9999999f),
                new PointF(0.5517252f, 0.9999999f),
                new PointF(0.2758463f, 0.5f),
                new PointF(0.4482747f, 0.5f),
                new PointF(0.4482747f, 0.9999999f),
                new PointF(0.2758463f, 0.9999999f),
                new PointF(-3.743092E-08f, 0.7499999f),
                new PointF(0.1724284f, 0.7499999f),
                new PointF(0.1724284f, 0.9999999f),
                new PointF(-3.743092E-08f, 0.9999999f)}, new[]{(byte)PathPointType.Start, (byte)PathPointType.Line, (byte)PathPointType.Line, (byte)(PathPointType.Line | PathPointType.CloseSubpath), (byte)PathPointType.Start, (byte)PathPointType.Line, (byte)PathPointType.Line, (byte)(PathPointType.Line | PathPointType.CloseSubpath), (byte)PathPointType.Start, (byte)PathPointType.Line, (byte)PathPointType.Line, (byte)(PathPointType.Line | PathPointType.CloseSubpath), (byte)PathPointType.Start, (byte)PathPointType.Line, (byte)PathPointType.Line, (byte)(PathPointType.Line | PathPointType.CloseSubpath)});
        // This icon takes no preserveRatio, so the unit square is always stretched to the full
        // bounds.
        AdjustPath(result, bounds);
        return result;
    }

    /// <summary>Get a wifi signal icon using a designated bounds.</summary>
    /// <param name="bounds">The bounds of the wifi signal icon.</param>
    /// <param name="preserveRatio">Value indicating whether the aspect ratio of the graphic should be kept while scaling it.</param>
    /// <returns>A graphics path representing the wifi signal icon.</returns>
    public static GraphicsPath GetWifiSignalIcon(RectangleF bounds, bool preserveRatio)
    {
        // Used only as a width-to-height ratio for the reference size. 1000 × 1.408451 = 1408.451,
        // and the int cast truncates it to 1408, so the size passed is 1408 by 1000. The points
        // themselves still span 0 to 1 on both axes.
        const float width = 1.408451f;
        // Four closed subpaths, stored in the order outer wave, centre dot, middle wave, inner
        // wave. That is the array order, not the top-to-bottom order. There are 58 points and 58
        // types paired by index, so reordering one array means reordering the other the same way.
        GraphicsPath result = new(new[]{
                new PointF(0.5f, -3.364885E-08f),
                new PointF(0.7049923f, -3.364885E-08f),
                new PointF(0.8867794f, 0.1397091f),
                new PointF(0.9999999f, 0.3551601f),
                new PointF(0.9363888f, 0.4447069f),
                new PointF(0.8400282f, 0.2513656f),
                new PointF(0.6805024f, 0.1249815f),
                new PointF(0.5f, 0.1249815f),
                new PointF(0.3194976f, 0.1249815f),
                new PointF(0.1599717f, 0.2513656f),
                new PointF(0.06361109f, 0.4447069f),
                new PointF(-1.117587E-08f, 0.3551601f),
                new PointF(0.1132204f, 0.1397091f),
                new PointF(0.2950075f, -3.364885E-08f),
                new PointF(0.5f, -3.364885E-08f),
                new PointF(0.588809f, 0.8749816f),
                new PointF(0.588809f, 0.9440272f),
                new PointF(0.5490478f, 0.9999999f),
                new PointF(0.5f, 0.9999999f),
                new PointF(0.450952f, 0.9999999f),
                new PointF(0.4111909f, 0.9440272f),
                new PointF(0.4111909f, 0.8749816f),
                new PointF(0.4111909f, 0.8059357f),
                new PointF(0.450952f, 0.749963f),
                new PointF(0.5f, 0.749963f),
                new PointF(0.5490478f, 0.749963f),
                new PointF(0.588809f, 0.8059357f),
                new PointF(0.588809f, 0.8749816f),

                new PointF(0.5f, 0.25f),
                new PointF(0.6560385f, 0.25f),
                new PointF(0.7932769f, 0.3633175f),
                new PointF(0.8724368f, 0.5346966f),
                new PointF(0.8079079f, 0.6255721f),
                new PointF(0.7465519f, 0.4757861f),
                new PointF(0.6316534f, 0.3749815f),
                new PointF(0.5f, 0.3749815f),
                new PointF(0.3683727f, 0.3749815f),
                new PointF(0.2534479f, 0.4757861f),
                new PointF(0.192118f, 0.6255721f),
                new PointF(0.127563f, 0.5346966f),
                new PointF(0.2067491f, 0.3633175f),
                new PointF(0.3439614f, 0.25f),
                new PointF(0.5f, 0.25f),

                new PointF(0.32739f, 0.8160343f),
                new PointF(0.2579579f, 0.7182562f),
                new PointF(0.3001206f, 0.5894359f),
                new PointF(0.3926267f, 0.5f),
                new PointF(0.5f, 0.5f),
                new PointF(0.6073731f, 0.5f),
                new PointF(0.6999056f, 0.5894359f),
                new PointF(0.7420682f, 0.7182562f),
                new PointF(0.6726099f, 0.8160343f),
                new PointF(0.6537836f, 0.7064078f),
                new PointF(0.5836435f, 0.6249815f),
                new PointF(0.5f, 0.6249815f),
                new PointF(0.4163563f, 0.6249815f),
                new PointF(0.3462163f, 0.7064078f),
                new PointF(0.32739f, 0.8160343f)
            }, new[] {
                // Outer wave
                (byte)PathPointType.Start,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Line,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Line,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)(PathPointType.Bezier | PathPointType.CloseSubpath),
                // Center dot
                (byte)PathPointType.Start,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)(PathPointType.Bezier | PathPointType.CloseSubpath),

                // Middle wave
                (byte)PathPointType.Start,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Line,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Line,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)(PathPointType.Bezier | PathPointType.CloseSubpath),

                // Inner wave
                (byte)PathPointType.Start,
                (byte)PathPointType.Line,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Line,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)(PathPointType.Bezier | PathPointType.CloseSubpath)});
        // Without this step the unit square is stretched to the bounds as given. Example: 100 by
        // 100 bounds draw the icon as tall as it is wide.
        if (preserveRatio)
        {
            // The caller's bounds are replaced by the rectangle GetBoundsWithinBounds returns for
            // the reference size, the original bounds, true and MiddleCenter. AdjustPath then maps
            // the unit square onto that rectangle.
            bounds = DrawingUtils.GetBoundsWithinBounds(new Size((int)(1000 * width), 1000), bounds, true, ContentAlignment.MiddleCenter);
        }
        // Scaling happens after any bounds replacement, so the path is mapped only once, into the
        // final rectangle.
        AdjustPath(result, bounds);
        return result;
    }

    /// <summary>Get a battery icon using a designated bounds.</summary>
    /// <param name="bounds">The bounds of the battery icon.</param>
    /// <param name="preserveRatio">Value indicating whether the aspect ratio of the graphic should be kept while scaling it.</param>
    /// <returns>A graphics path representing the battery icon.</returns>
    public static GraphicsPath GetBatteryIcon(RectangleF bounds, bool preserveRatio)
    {
        // 1000 × 2.298851 truncates to 2298, so the reference size is 2298 by 1000 when
        // preserveRatio is set.
        const float width = 2.298851f;
        // Two subpaths: a 27-point outer body and an 11-point inner region. The outer body
        // includes a small nub at x 0 to 0.067 between y 0.353 and 0.647. The inner region lies
        // fully inside it, from x 0.12 to 0.53. This constructor uses the Alternate fill mode, so
        // the overlap stays unfilled and reads as a hole.
        GraphicsPath result = new(new[]{
                new PointF(0.1198226f, -6.972209E-08f),
                new PointF(0.947538f, -6.972209E-08f),
                new PointF(0.9763989f, -6.972209E-08f),
                new PointF(0.9999999f, 0.05398412f),
                new PointF(0.9999999f, 0.1199998f),
                new PointF(0.9999999f, 0.8799999f),
                new PointF(0.9999999f, 0.9460155f),
                new PointF(0.9763989f, 0.9999999f),
                new PointF(0.947538f, 0.9999999f),
                new PointF(0.1198226f, 0.9999999f),
                new PointF(0.09096163f, 0.9999999f),
                new PointF(0.06736063f, 0.9460155f),
                new PointF(0.06736063f, 0.8799999f),
                new PointF(0.06736063f, 0.646677f),
                new PointF(0.03285414f, 0.646677f),
                new PointF(0.01478846f, 0.646677f),
                new PointF(-1.117587E-08f, 0.6128502f),
                new PointF(-1.117587E-08f, 0.5715273f),
                new PointF(-1.117587E-08f, 0.4284723f),
                new PointF(-1.117587E-08f, 0.3871494f),
                new PointF(0.01478846f, 0.3533226f),
                new PointF(0.03285414f, 0.3533226f),
                new PointF(0.06736063f, 0.3533226f),
                new PointF(0.06736063f, 0.1199998f),
                new PointF(0.06736063f, 0.05398412f),
                new PointF(0.09096163f, -6.972209E-08f),
                new PointF(0.1198226f, -6.972209E-08f),

                new PointF(0.5336802f, 0.8799999f),
                new PointF(0.5336802f, 0.1199998f),
                new PointF(0.1614892f, 0.1199998f),
                new PointF(0.1395682f, 0.1199998f),
                new PointF(0.1216126f, 0.1610077f),
                new PointF(0.1216126f, 0.2112124f),
                new PointF(0.1216126f, 0.7887872f),
                new PointF(0.1216126f, 0.8389919f),
                new PointF(0.1395682f, 0.8799999f),
                new PointF(0.1614892f, 0.8799999f),
                new PointF(0.5336802f, 0.8799999f)

            }, new[] {
                // Big battery shape
                (byte)PathPointType.Start,
                (byte)PathPointType.Line,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Line,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Line,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Line,
                (byte)PathPointType.Line,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Line,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Line,
                (byte)PathPointType.Line,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)(PathPointType.Bezier | PathPointType.CloseSubpath),
                // Inner cut-out for the charge level
                (byte)PathPointType.Start,
                (byte)PathPointType.Line,
                (byte)PathPointType.Line,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Line,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)(PathPointType.Line | PathPointType.CloseSubpath)
            });
        // Same ratio handling as the other icons, using this icon's reference size.
        if (preserveRatio)
        {
            bounds = DrawingUtils.GetBoundsWithinBounds(new Size((int)(1000 * width), 1000), bounds, true, ContentAlignment.MiddleCenter);
        }
        // Maps the unit square onto either the caller's bounds or the replaced rectangle.
        AdjustPath(result, bounds);
        return result;
    }

    /// <summary>Get a simple search icon using a designated bounds.</summary>
    /// <param name="bounds">The bounds of the simple search icon.</param>
    /// <param name="preserveRatio">Value indicating whether the aspect ratio of the graphic should be kept while scaling it.</param>
    /// <returns>A graphics path representing the simple search icon.</returns>
    public static GraphicsPath GetSimpleSearchIcon(RectangleF bounds, bool preserveRatio)
    {
        // 1000 × 0.8749998 = 874.9998, which the int cast truncates to 874, not 875. The reference
        // size is therefore 874 by 1000.
        const float width = 0.8749998f;
        // The first point group runs from about (0.197, 0.109) over the ring, out to the handle
        // end near (1, 0.886) and back. The second group traces a closed loop inside the ring,
        // from (0.267, 0.191) round to the same point.
        GraphicsPath result = new(new[]{
                new PointF(0.1968565f, 0.1090784f),
                new PointF(0.3611001f, -1.117587E-08f),
                new PointF(0.5948919f, 0.02865031f),
                new PointF(0.719057f, 0.1729375f),
                new PointF(0.8204323f, 0.2909907f),
                new PointF(0.8172888f, 0.4501207f),
                new PointF(0.7225934f, 0.5636865f),
                new PointF(0.741061f, 0.5847428f),
                new PointF(0.9626719f, 0.8391439f),
                new PointF(0.9618861f, 0.8419053f),
                new PointF(0.9669942f, 0.8477736f),
                new PointF(1f, 0.886089f),
                new PointF(0.9913556f, 0.9416637f),
                new PointF(0.9473477f, 0.9706593f),
                new PointF(0.9473477f, 0.9706593f),
                new PointF(0.9033399f, 0.9999999f),
                new PointF(0.8404714f, 0.9924058f),
                new PointF(0.8070728f, 0.9537452f),
                new PointF(0.8019647f, 0.947877f),
                new PointF(0.8015717f, 0.9485675f),
                new PointF(0.589391f, 0.7003797f),
                new PointF(0.5654224f, 0.6724197f),
                new PointF(0.4121808f, 0.72903f),
                new PointF(0.2290766f, 0.6896789f),
                new PointF(0.124165f, 0.5678287f),
                new PointF(-5.104713E-08f, 0.4235415f),
                new PointF(0.03261295f, 0.2181566f),
                new PointF(0.1968565f, 0.1090784f),

                new PointF(0.2667976f, 0.1905419f),
                new PointF(0.3799607f, 0.1152917f),
                new PointF(0.5410609f, 0.1349672f),
                new PointF(0.6263262f, 0.2343803f),
                new PointF(0.7119843f, 0.3337935f),
                new PointF(0.6895875f, 0.4753193f),
                new PointF(0.5764244f, 0.5502243f),
                new PointF(0.4632613f, 0.6254746f),
                new PointF(0.3021611f, 0.6054539f),
                new PointF(0.2168959f, 0.5063858f),
                new PointF(0.1312377f, 0.4069727f),
                new PointF(0.1536346f, 0.265447f),
                new PointF(0.2667976f, 0.1905419f)
            },
            new byte[] {
                // Dark part up by handle
                (byte)PathPointType.Start,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Line,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Line,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Line,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)(PathPointType.Bezier | PathPointType.CloseSubpath),

                // Semi circular cut-out for glass
                (byte)PathPointType.Start,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)PathPointType.Bezier,
                (byte)(PathPointType.Bezier | PathPointType.CloseSubpath)
            });
        // With preserveRatio the bounds become the rectangle returned for the 874 by 1000
        // reference size. Without it the shape is stretched to whatever bounds are given.
        if (preserveRatio)
        {
            bounds = DrawingUtils.GetBoundsWithinBounds(new Size((int)(1000 * width), 1000), bounds, true, ContentAlignment.MiddleCenter);
        }
        // The single adjustment maps every subpath with the same rectangle, so the inner loop
        // stays aligned with the ring.
        AdjustPath(result, bounds);
        return result;
    }

    /// <summary>Get a user icon using a designated bounds.</summary>
    /// <param name="bounds">The bounds of the user icon.</param>
    /// <param name="preserveRatio">Value indicating whether the aspect ratio of the graphic should be kept while scaling it.</param>
    /// <returns>A graphics path representing the user icon.</returns>
    public static GraphicsPath GetUserIcon(RectangleF bounds, bool preserveRatio)
    {
        // 1000 × 0.975 gives a reference size of 975 by 1000 when preserveRatio is set.
        const float width = 0.975f;
        // One closed figure of 40 points and 40 types, drawn clockwise from the top centre: head,
        // shoulders, then the body down to the bottom edge. Along the bottom the outline rises to
        // y ≈ 0.8176 at two notches, near x 0.17 to 0.25 and 0.76 to 0.84.
        GraphicsPath result = new(new[]{new PointF(0.5000001f, -3.72529E-08f),
                                        new PointF(0.6360176f, -3.72529E-08f),
                                        new PointF(0.7462981f, 0.1077803f),
                                        new PointF(0.7462981f, 0.2407139f),
                                        new PointF(0.7462981f, 0.3506305f),
                                        new PointF(0.6709209f, 0.4433188f),
                                        new PointF(0.567903f, 0.4721246f),
                                        new PointF(0.8119447f, 0.5045138f),
                                        new PointF(1.0f, 0.7089105f),
                                        new PointF(1.0f, 0.95624f),
                                        new PointF(1.0f, 0.9709875f),
                                        new PointF(0.9992949f, 0.9855972f),
                                        new PointF(0.9979551f, 0.9999999f),
                                        new PointF(0.8352137f, 0.9999999f),
                                        new PointF(0.8263293f, 0.888774f),
                                        new PointF(0.8127205f, 0.8175866f),
                                        new PointF(0.7974193f, 0.8175866f),
                                        new PointF(0.7821888f, 0.8175866f),
                                        new PointF(0.7685095f, 0.888774f),
                                        new PointF(0.759625f, 0.9999999f),
                                        new PointF(0.245311f, 0.9999999f),
                                        new PointF(0.2364265f, 0.888774f),
                                        new PointF(0.2228177f, 0.8175866f),
                                        new PointF(0.2075166f, 0.8175866f),
                                        new PointF(0.1922155f, 0.8175866f),
                                        new PointF(0.1786067f, 0.888774f),
                                        new PointF(0.1697222f, 0.9999999f),
                                        new PointF(0.00204487f, 0.9999999f),
                                        new PointF(0.000705148f, 0.9855972f),
                                        new PointF(-3.734847E-09f, 0.9709875f),
                                        new PointF(-3.734847E-09f, 0.95624f),
                                        new PointF(-3.734847E-09f, 0.7089105f),
                                        new PointF(0.1880553f, 0.5045138f),
                                        new PointF(0.432097f, 0.4721246f),
                                        new PointF(0.3290792f, 0.4433188f),
                                        new PointF(0.2537724f, 0.3506305f),
                                        new PointF(0.2537724f, 0.2407139f),
                                        new PointF(0.2537724f, 0.1077803f),
                                        new PointF(0.3639825f, -3.72529E-08f),
                                        new PointF(0.5000001f, -3.72529E-08f)},
                                    new byte[] {(byte)PathPointType.Start,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Line,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Line,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Line,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)PathPointType.Bezier,
                                                (byte)(PathPointType.Bezier | PathPointType.CloseSubpath)});
        // Same ratio handling as the other icons, using this icon's reference size.
        if (preserveRatio)
        {
            bounds = DrawingUtils.GetBoundsWithinBounds(new Size((int)(1000 * width), 1000), bounds, true, ContentAlignment.MiddleCenter);
        }
        AdjustPath(result, bounds);
        return result;
    }

    /// <summary>
    /// Get a 'Show Password' icon, which is an eye.
    /// </summary>
    /// <param name="bounds">The bounds within which to contain the eye.</param>
    /// <returns>A graphics path object representing an eye.</returns>
    public static GraphicsPath GetShowPasswordIcon(RectangleF bounds)
    {
        // An empty bounds yields a new empty path instead of an arc and ellipse, so callers still
        // get a path they can draw and dispose.
        if (bounds.IsEmpty)
        {
            return new GraphicsPath();
        }
        GraphicsPath path = new();
        // The arc follows the ellipse inscribed in bounds, starting at 180 degrees and sweeping
        // 180. On a y-down surface that is the upper half, from the left middle over the top to
        // the right middle. It is left as an open figure.
        path.AddArc(bounds, 180, 180);
        // The ellipse is a separate closed figure, built on the rectangle
        // DrawingUtils.InflateRectangle returns for minus half the width and height.
        path.AddEllipse(DrawingUtils.InflateRectangle(bounds, new SizeF(-bounds.Width/2, -bounds.Height/2)));
        return path;
    }
    /// <summary>Get a OR gate icon using a designated bounds.</summary>
    /// <param name="bounds">The bounds of the OR gate icon.</param>
    /// <param name="preserveRatio">Value indicating whether the aspect ratio of the graphic should be kept while scaling it.</param>
    /// <returns>A graphics path representing the OR gate icon.</returns>
    public static GraphicsPath GetOrGate(RectangleF bounds, bool preserveRatio)
    {
        // 1000 × 0.8199999 truncates to 819, so the reference size is 819 by 1000 when
        // preserveRatio is set.
        const float width = 0.8199999f;
        // A single figure of 15 points. The bottom corners sit at y 1, the bottom edge bows up to
        // y 0.876 at the centre, and both sides curve up to a point at the top centre (0.5, 0).
        GraphicsPath path = new GraphicsPath(new PointF[] { new PointF(-4.14553E-09f, 0.6096979f), new PointF(-4.14553E-09f, 0.9999999f), new PointF(-4.14553E-09f, 0.9425675f), new PointF(0.2238644f, 0.8761923f), new PointF(0.5000001f, 0.8761923f), new PointF(0.7761357f, 0.8761923f), new PointF(1f, 0.9425675f), new PointF(1f, 0.9999999f), new PointF(1f, 0.6096979f), new PointF(1f, 0.3502086f), new PointF(0.7983042f, 0.1223171f), new PointF(0.5000001f, -1.117587E-08f), new PointF(0.2016354f, 0.1223171f), new PointF(-4.14553E-09f, 0.3502086f), new PointF(-4.14553E-09f, 0.6096979f) }, new byte[] { 0, 1, 3, 3, 3, 3, 3, 3, 1, 3, 3, 3, 3, 3, 131 });
        // With preserveRatio the bounds become the rectangle returned for the 819 by 1000
        // reference size. Without it the gate stretches to the bounds as given.
        if (preserveRatio)
        {
            bounds = DrawingUtils.GetBoundsWithinBounds(new Size((int)(1000 * width), 1000), bounds, true, ContentAlignment.MiddleCenter);
        }
        // AdjustPath changes this freshly built path in place, so it is scaled exactly once before
        // being returned.
        AdjustPath(path, bounds);
        return path;
    }
}
