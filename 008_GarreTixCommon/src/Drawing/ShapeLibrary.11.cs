/*
 * Builds GraphicsPath outlines and point arrays for a set of shapes: a paper clip drawn from fixed
 * 0..1 coordinates, rounded variants of polygon shapes, pyramid segments, receipt and send
 * outlines, and a cut-corner rectangle. Each rounded variant takes a point list from a shape
 * helper, drops its last point and hands the rest to GetRoundedPolygon. That method replaces every
 * corner with an arc tangent to both adjacent edges. Two reusable SpecialVector objects carry the
 * direction, length and angle of those edges through each loop pass. Fixed point and type tables
 * for icons and a cloud sit alongside, with coordinates in 0..1.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace GarreTix.Common.Drawing
{
    public static partial class ShapeLibrary
    {
        /// <summary>
        /// Each point in the fixed outline is paired by index with one entry of the byte array that
        /// follows it, so the two arrays must stay the same length (60 each).
        /// </summary>
        public static GraphicsPath GetPaperClip(RectangleF bounds, bool preserveRatio)
        {
            // The width-to-height ratio of the clip; with preserveRatio, a 950 by 1000 size is
            // fitted into bounds instead of stretching to them.
            const float ratio = .95f;
            var path = new GraphicsPath(new[]
            {
                new PointF(.060946920f, .40465660f),new PointF(.52695572f, .84758455f),new PointF(.68731880f, .99999994f),
                new PointF(1.0000000f, .89686263f),new PointF(.99894905f, .65678477f),new PointF(.99879372f, .62183493f),
                new PointF(.99581188f, .59804446f),new PointF(.98351699f, .56365573f),new PointF(.97430211f, .53787261f),
                new PointF(.95083045f, .49635392f),new PointF(.92365712f, .47052652f),new PointF(.44331360f, .013974020f),
                new PointF(.42861131f, -1.1175871e-08f),new PointF(.40326548f, .0037493340f),new PointF(.39743635f, .022840640f),
                new PointF(.39140028f, .042630640f),new PointF(.41207135f, .057013080f),new PointF(.43136019f, .075302330f),
                new PointF(.87108612f, .49324420f),new PointF(.93606079f, .55492680f),new PointF(.96110117f, .62110668f),
                new PointF(.94081312f, .70221019f),new PointF(.89539659f, .88379389f),new PointF(.66915318f, .91004944f),
                new PointF(.56997013f, .81578362f),new PointF(.094404812f, .36377281f),new PointF(.049656212f, .32123554f),
                new PointF(.043532021f, .25654656f),new PointF(.061635450f, .20704210f),new PointF(.098494537f, .10626670f),
                new PointF(.24126136f, .062701090f),new PointF(.33816156f, .15480180f),new PointF(.78505242f, .57955348f),
                new PointF(.80761808f, .60100168f),new PointF(.81755263f, .62315357f),new PointF(.81958181f, .64542842f),
                new PointF(.82592869f, .71520513f),new PointF(.73384309f, .80420589f),new PointF(.62971598f, .70449823f),
                new PointF(.24734949f, .34075499f),new PointF(.21321848f, .30921990f),new PointF(.18570358f, .35060573f),
                new PointF(.20672685f, .37058759f),new PointF(.62493783f, .76808512f),new PointF(.68824541f, .82825685f),
                new PointF(.86627179f, .80228198f),new PointF(.87235463f, .65905309f),new PointF(.87356597f, .63050467f),
                new PointF(.86418039f, .58662426f),new PointF(.83523667f, .55911410f),new PointF(.35727960f, .10482990f),
                new PointF(.33618394f, .084779110f),new PointF(.30550081f, .071464400f),new PointF(.28319901f, .064595480f),
                new PointF(.14219220f, .021162780f),new PointF(1.033756e-05f, .11886790f),new PointF(-2.235174e-08f, .26155561f),
                new PointF(-2.235174e-08f, .31246740f),new PointF(.019169790f, .36494869f),new PointF(.060946920f, .40465660f)
            }, new byte[]
            {
                0, 1, 3, 3, 3, 3, 3, 3, 3, 3, 3, 1, 3, 3, 3, 3, 3, 3, 1, 3,
                3, 3, 3, 3, 3, 1, 3, 3, 3, 3, 3, 3, 1, 3, 3, 3, 3, 3, 3, 1,
                3, 3, 3, 1, 3, 3, 3, 3, 3, 3, 1, 3, 3, 3, 3, 3, 3, 3, 3, 131
            });
            if (preserveRatio)
                bounds = DrawingUtils.GetBoundsWithinBounds(new Size((int) (1000*ratio), 1000), bounds);
            AdjustPath(path, bounds);
            return path;
        }


        public static GraphicsPath GetRoundedRightArrowPoints(RectangleF bounds, float radius)
        {
            var points = GetRightArrowPoints(bounds).ToList();
            // Drops the final point before rounding; GetRoundedPolygon closes the figure itself,
            // so a closing duplicate is not needed.
            points.RemoveAt(points.Count - 1);
            return GetRoundedPolygon(points.ToArray(), radius);
        }

        public static GraphicsPath GetRoundedHexagonShapePoints(RectangleF bounds, float radius)
        {
            var points = GetHexagonShapePoints(bounds).ToList();
            points.RemoveAt(points.Count - 1);
            return GetRoundedPolygon(points.ToArray(), radius);
        }

        public static GraphicsPath GetRoundedHourglass(RectangleF bounds, float radius)
        {
            var points = GetHourglassPoints(bounds).ToList();
            points.RemoveAt(points.Count - 1);
            return GetRoundedPolygon(points.ToArray(), radius);
        }


        public static GraphicsPath GetRoundedTrapezium(RectangleF bounds, float radius)
        {
            var points = GetTrapeziumShapePoints(bounds).ToList();
            points.RemoveAt(points.Count - 1);
            return GetRoundedPolygon(points.ToArray(), radius);
        }

        public static GraphicsPath GetRoundedParallelogram(RectangleF bounds, float radius)
        {
            var points = GetParallelogramPoints(bounds).ToList();
            points.RemoveAt(points.Count - 1);
            return GetRoundedPolygon(points.ToArray(), radius);
        }

        public static GraphicsPath GetRoundedTriangleUp(RectangleF bounds, float radius)
        {
            var points = GetUpTriangleShapePoints(bounds).ToList();
            points.RemoveAt(points.Count - 1);
            return GetRoundedPolygon(points.ToArray(), radius);
        }

        public static GraphicsPath GetRoundedTriangleDown(RectangleF bounds, float radius)
        {
            var points = GetDownTrianglePoints(bounds).ToList();
            points.RemoveAt(points.Count - 1);
            return GetRoundedPolygon(points.ToArray(), radius);
        }

        public static GraphicsPath GetRoundedArrowHeadRectangleDown(RectangleF bounds, float radius)
        {
            var points = GetArrowHeadRectangleDown(bounds, false).ToList();
            points.RemoveAt(points.Count - 1);
            return GetRoundedPolygon(points.ToArray(), radius);
        }

        /// <summary>
        /// Fills v with the vector from p to pp, its length, its unit direction and its angle in
        /// radians. For example, p (0,0) and pp (3,4) give x 3, y 4, len 5, nx 0.6, ny 0.8 and ang
        /// ≈ 0.927. The two points must differ, because a len of 0 makes nx and ny NaN.
        /// </summary>
        private static void UpdateVector(PointF p, PointF pp, SpecialVector v)
        {
            v.x = pp.X - p.X;
            v.y = pp.Y - p.Y;
            v.len = (float) Math.Sqrt(v.x*v.x + v.y*v.y);
            v.nx = v.x/v.len;
            v.ny = v.y/v.len;
            v.ang = (float) Math.Atan2(v.ny, v.nx);
        }

        /// <summary>
        /// For each vertex, takes unit vectors toward the previous and next points and measures the
        /// corner angle from their cross and dot products. It places a circle of the rounding
        /// radius tangent to both edges and adds the arc between the tangent points. For a 90°
        /// corner and radius 10, rt becomes 5, the tangent points sit 5 units from the corner along
        /// each edge, and the arc sweeps 90°. roundings gives per-vertex radii, indexed by i, that
        /// are used as given rather than halved; it is consulted only when roundingRadius is above
        /// zero.
        /// </summary>
        public static GraphicsPath GetRoundedPolygon(PointF[] points, float roundingRadius, float[] roundings = null,
            bool closePath = true)
        {
            // A negative radius is treated as zero, and zero returns the plain polygon with no
            // rounding or duplicate removal.
            if (roundingRadius < 0) roundingRadius = 0.0f;
            if (roundingRadius == 0.0f)
            {
                var flat = new GraphicsPath();
                flat.AddPolygon(points);
                return flat;
            }
            // Exact equality only: a closing point that differs slightly from the first stays and
            // forms its own, very short edge.
            if (points[0] == points[points.Length - 1])
            {
                Array.Resize(ref points, points.Length - 1);
            }
            // The requested radius is halved here, so a radius of 10 produces arcs of radius 5.
            roundingRadius /= 2;

            var path = new GraphicsPath();
            var rt = roundingRadius;
            float a, len, scale, ra;
            int prev, i = 0;

            var p1 = new SpecialVector();
            var p2 = new SpecialVector();

            prev = points.Length;

            // Starting with the last point as the previous neighbour lets the first vertex wrap
            // around in a closed shape.
            var p = points[prev - 1];

            int start = 0;
            int length = prev;
            // For an open path the first and last points stay sharp; only the inner vertices are
            // rounded, and the path begins with a zero-length line at points[0].
            if (!closePath)
            {
                start = 1;
                length = prev - 1;
                path.AddLine(points[0], points[0]);
                p = points[0];
            }

            for (i = start; i < length; i++)
            {
                // The modulo wraps the next neighbour of the final vertex back to points[0].
                var pt = points[i%prev];
                var pp = points[(i + 1)%prev];
                UpdateVector(pt, p, p1);
                UpdateVector(pt, pp, p2);
                // The cross product of the two unit vectors gives the sine of the corner angle;
                // its sign tells which way the outline turns.
                a = (float) (p1.nx*p2.ny - p1.ny*p2.nx);
                // Because p1.ny*-p2.ny is subtracted, this is the dot product, the cosine of the
                // corner angle; a negative value means the corner is wider than 90°.
                float image = (float) (p1.nx*p2.nx - p1.ny*-p2.ny);
                // Clamped because float rounding can push the value slightly past ±1, where
                // Math.Asin returns NaN.
                ra = (float) Math.Asin(a < -1 ? -1 : a > 1 ? 1 : a);

                scale = 1.0f;
                bool negInv = false;
                // Negative curve
                if (image < 0)
                {
                    if (ra < 0)
                        ra = (float) Math.PI + ra;
                    else
                    {
                        ra = (float)Math.PI - ra;
                        scale = -1.0f;
                        negInv = true;
                    }

                }
                else
                {
                    if (ra > 0)
                    {
                        scale = -1.0f;
                        negInv = true;
                    }

                }

                if (roundings != null) rt = roundings[i];
                else rt = roundingRadius;

                var halfAng = ra/2;
                // len = rt / tan(half angle) is the distance from the vertex to each tangent
                // point. For a 90° corner, halfAng is π/4, so len equals rt.
                len = (float) Math.Abs(Math.Cos(halfAng)*rt/Math.Sin(halfAng));
                // If the tangent points would pass the middle of either adjacent edge, len is
                // capped there and the radius is shrunk to fit. For example, edges of length 6
                // with rt 5 give len 3 and a radius of 3·tan(45°) = 3.
                if (len > Math.Min(p1.len/2, p2.len/2))
                {
                    len = (float) Math.Min(p1.len/2, p2.len/2);
                    ra = (float) Math.Abs(len*Math.Sin(halfAng)/Math.Cos(halfAng));
                }
                else
                    ra = rt;
                // The arc centre lies len along the next edge and then ra perpendicular to it;
                // scale chooses the side.
                var x = pt.X + p2.nx*len;
                var y = pt.Y + p2.ny*len;
                x += -p2.ny*ra*scale;
                y += p2.nx*ra*scale;
                if (ra > 0)
                {
                    // Each tangent point lies 90° from its edge direction as seen from the centre.
                    // The angles are converted to degrees and brought into 0..360 for AddArc.
                    var startAngle = (float) (p1.ang + (Math.PI/2)*scale);
                    var endAngle = (float) (p2.ang - (Math.PI/2)*scale);
                    startAngle = ((startAngle*(180/(float) Math.PI)));
                    startAngle = (startAngle + 360)%360;
                    endAngle = ((endAngle*(180/(float) Math.PI)));
                    endAngle = (endAngle + 360)%360;
                    float sweep;
                    // Without negInv the sweep runs clockwise from start to end, wrapping through
                    // 0° when end is smaller. With negInv it runs the other way and is negative.
                    if (!negInv)
                    {
                        if (endAngle > startAngle)
                        {
                            sweep = (endAngle - startAngle);
                        }
                        else
                        {
                            sweep = ((360 - startAngle) + endAngle);
                        }
                    }
                    else
                    {
                        if (startAngle > endAngle)
                        {
                            sweep = -(startAngle - endAngle);
                        }
                        else
                        {
                            sweep = -((360 - endAngle) + startAngle);
                        }
                    }
                    // A sweep that is a whole multiple of 360° comes from three collinear points,
                    // where the start and end angles coincide and the sweep becomes -360. In that
                    // case the vertex is added as a single point rather than as a full circle.
                    if (Math.Round(sweep%360) == 0)
                    {
                        path.AddLine(pt.X, pt.Y, pt.X, pt.Y);
                    }
                    else
                    {
                        path.AddArc(x - ra, y - ra, ra*2, ra*2, startAngle, sweep);
                    }
                }
                else
                {
                    // A radius of zero, such as a zero entry in roundings, leaves a sharp corner:
                    // len is 0, so (x, y) is the vertex itself.
                    path.AddLine(x, y, x, y);
                }
                p = pt;
                pt = pp;
            }
            // A closed path joins the last arc back to the first; an open one ends with a
            // zero-length line at the final point.
            if (closePath)
                path.CloseFigure();
            else
                path.AddLine(points[points.Length - 1], points[points.Length - 1]);
            return path;
        }


        /// <summary>
        /// Builds a rounded square whose side is the larger of the two bounds sizes, centred on the
        /// origin so that rotating 45° about (0,0) keeps it centred. Its new bounds and the target
        /// bounds then go to DrawingUtils.ResizePath. A modifier of 0 or less gives the unrounded
        /// diamond points instead.
        /// </summary>
        public static GraphicsPath GetRoundedDiamond(RectangleF bounds, float roundingModifier)
        {
            if (roundingModifier <= 0) return DrawingUtils.PolygonToPath(GetDiamondShapePoints(bounds));
            var length = Math.Max(bounds.Width, bounds.Height);
            var path = DrawingUtils.GetRoundRectPath(new RectangleF(-length/2, -length/2, length, length),
                roundingModifier);
            var matrix = new Matrix();
            matrix.RotateAt(45, new PointF());
            path.Transform(matrix);
            var pathBounds = path.GetBounds();
            DrawingUtils.ResizePath(path, pathBounds, bounds);
            return path;
        }

        /// <summary>
        /// The outline widens from zero at the top of bounds to the full width at the bottom, so
        /// its width at height y is Width·y/Height. topY and segmentHeight are measured from
        /// bounds.Y, and the variable names with top and bottom are swapped against the points that
        /// use them. For bounds 0,0,100,100 with topY 0 and height 50, the result is the triangle
        /// (50,0), (25,50), (75,50). Other segments return four points, clockwise from the top
        /// left.
        /// </summary>
        public static PointF[] GetPyramidSegment(RectangleF bounds, float topY, float segmentHeight)
        {
            // get the y as a value from 0-1 to apply to the width
            var bottomY = topY + segmentHeight;
            var topOffset = 1 - bottomY/bounds.Height;
            var bottomOffset = 1 - topY/bounds.Height;

            // get the widths
            var topLeftX = bounds.Left + (bounds.Width*topOffset)/2;
            var topRightX = bounds.Right - (bounds.Width*topOffset)/2;
            var bottomLeftX = bounds.Left + (bounds.Width*bottomOffset)/2;
            var bottomRightX = bounds.Right - (bounds.Width*bottomOffset)/2;


            // get the points
            var topLeft = new PointF(bottomLeftX, topY + bounds.Y);
            var topRight = new PointF(bottomRightX, topY + bounds.Y);
            var bottomLeft = new PointF(topLeftX, bottomY + bounds.Y);
            var bottomRight = new PointF(topRightX, bottomY + bounds.Y);


            return bottomLeftX == bottomRightX ? new[] {topLeft, bottomLeft, bottomRight} : new[] {topLeft, topRight, bottomRight, bottomLeft};
        }

        /// <summary>
        /// The mirror of GetPyramidSegment: full width at the top and zero at the bottom, so the
        /// width at y is Width·(1 − y/Height). The three-point form is returned only when the
        /// segment's top edge has zero width. For topY 50 and height 50 in a 100 square, the result
        /// has four points, and the last two coincide at (50,100).
        /// </summary>
        public static PointF[] GetInvertedPyramidSegment(RectangleF bounds, float topY, float segmentHeight)
        {
            // get the y as a value from 0-1 to apply to the width
            var bottomY = topY + segmentHeight;
            var topOffset = bottomY / bounds.Height;
            var bottomOffset = topY / bounds.Height;

            // get the widths
            var topLeftX = bounds.Left + (bounds.Width * topOffset) / 2;
            var topRightX = bounds.Right - (bounds.Width * topOffset) / 2;
            var bottomLeftX = bounds.Left + (bounds.Width * bottomOffset) / 2;
            var bottomRightX = bounds.Right - (bounds.Width * bottomOffset) / 2;


            // get the points
            PointF topLeft = new PointF(bottomLeftX, topY + bounds.Y);
            PointF topRight = new PointF(bottomRightX, topY + bounds.Y);
            PointF bottomLeft = new PointF(topLeftX, bottomY + bounds.Y);
            PointF bottomRight = new PointF(topRightX, bottomY + bounds.Y);


            return bottomLeftX == bottomRightX ? new[] { topLeft, bottomLeft, bottomRight } : new[] { topLeft, topRight, bottomRight, bottomLeft };
        }

        /// <summary>
        /// A rectangle whose left side is a V notch reaching Height/2 into the shape at mid-height;
        /// the notch depth follows the height, not the width.
        /// </summary>
        public static GraphicsPath GetReceiptShape(RectangleF bounds)
        {
            var path = new GraphicsPath();
            path.StartFigure();
            path.AddLine(bounds.X, bounds.Y, bounds.Right, bounds.Y);
            path.AddLine(bounds.Right, bounds.Y, bounds.Right, bounds.Bottom);
            path.AddLine(bounds.Right, bounds.Bottom, bounds.Left, bounds.Bottom);
            path.AddLine(bounds.Left, bounds.Bottom, bounds.Left + bounds.Height/2, bounds.Y + bounds.Height/2);
            path.AddLine(bounds.Left + bounds.Height/2, bounds.Y + bounds.Height/2, bounds.Left, bounds.Y);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// A right-pointing arrow shape: the point is at mid-height on the right edge, and the
        /// slanted head is Height/2 deep.
        /// </summary>
        public static GraphicsPath GetSendShape(RectangleF bounds)
        {
            var path = new GraphicsPath();
            path.StartFigure();
            path.AddLine(bounds.X, bounds.Y, bounds.Right - bounds.Height/2, bounds.Y);
            path.AddLine(bounds.Right - bounds.Height/2, bounds.Y, bounds.Right, bounds.Y + bounds.Height/2);
            path.AddLine(bounds.Right, bounds.Y + bounds.Height/2, bounds.Right - bounds.Height/2, bounds.Bottom);
            path.AddLine(bounds.Right - bounds.Height/2, bounds.Bottom, bounds.Left, bounds.Bottom);
            path.AddLine(bounds.Left, bounds.Bottom, bounds.Left, bounds.Top);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Only the top-left corner is cut, and the last point repeats the first. The cut is
        /// limited to half the smaller side; for example, 100 by 40 bounds with a cut of 30 use 20.
        /// </summary>
        public static PointF[] GetCutCornerRectangle(RectangleF bounds, float cut)
        {
            cut = Math.Min(cut, Math.Min(bounds.Width, bounds.Height)/2);
            return new[]
            {
                new PointF(bounds.X + cut, bounds.Y),
                new PointF(bounds.Right, bounds.Y),
                new PointF(bounds.Right, bounds.Bottom),
                new PointF(bounds.X  , bounds.Bottom),
                new PointF(bounds.X  , bounds.Y + cut),
                new PointF(bounds.X + cut, bounds.Y)
            };
        }

        /// <summary>
        /// Outline coordinates in 0..1, paired by index with rotateIconTypes; both tables hold 36
        /// entries and must stay the same length.
        /// </summary>
        private static PointF[] rotateIconPoints =
        {
            new PointF(.44727250f, .99844630f),
            new PointF(.32813530f, .96648120f),
            new PointF(.20899800f, .93457590f),
            new PointF(.089860790f, .90267050f),
            new PointF(.14273760f, .84979360f),
            new PointF(.054430310f, .75963420f),
            new PointF(0, .63619510f),
            new PointF(0f, .50002980f),
            new PointF(0f, .22387520f),
            new PointF(.22381550f, 0),
            new PointF(.50002990f, 0),
            new PointF(.77618450f, 0),
            new PointF(1f, .22387520f),
            new PointF(1f, .50002980f),
            new PointF(1f, .63505990f),
            new PointF(.94646590f, .75760270f),
            new PointF(.85947300f, .84752330f),
            new PointF(.91456050f, .90267050f),
            new PointF(.55720860f, .99844630f),
            new PointF(.65292470f, .64103470f),
            new PointF(.70562230f, .69367250f),
            new PointF(.75324130f, .64312590f),
            new PointF(.78245800f, .57495360f),
            new PointF(.78245800f, .50002980f),
            new PointF(.78245800f, .34402810f),
            new PointF(.65597180f, .21754190f),
            new PointF(.50002990f, .21754190f),
            new PointF(.34402820f, .21754190f),
            new PointF(.21754200f, .34402810f),
            new PointF(.21754200f, .50002980f),
            new PointF(.21754200f, .57614850f),
            new PointF(.24765490f, .64515730f),
            new PointF(.29658840f, .69594290f),
            new PointF(.35149670f, .64103470f),
            new PointF(.39941450f, .81974050f),
            new PointF(.44727250f, .99844630f)
        };

        private static byte[] rotateIconTypes =
        {
            0, 3, 3, 3, 1, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 1, 1, 1, 1,
            3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 1, 1, 1
        };

        /// <summary>
        /// An outline of 32 points with coordinates in 0..1 on both axes; unlike the other tables,
        /// the first point is not repeated at the end.
        /// </summary>
        private static readonly PointF[] moveIconPoints =
        {
            new PointF(.50003680f, 0f),
            new PointF(.59413450f, .12055120f),
            new PointF(.68823220f, .24110240f),
            new PointF(.58706070f, .24110240f),
            new PointF(.58706070f, .41293940f),
            new PointF(.75889760f, .41293940f),
            new PointF(.75889760f, .31169410f),
            new PointF(.87944890f, .40586540f),
            new PointF(1f, .49996320f),
            new PointF(.87944890f, .59413450f),
            new PointF(.75889760f, .68823220f),
            new PointF(.75889760f, .58706070f),
            new PointF(.58706070f, .58706070f),
            new PointF(.58706070f, .75889760f),
            new PointF(.68823220f, .75889760f),
            new PointF(.59413450f, .87944890f),
            new PointF(.50003680f, 1f),
            new PointF(.40586540f, .87944890f),
            new PointF(.31176770f, .75889760f),
            new PointF(.41293940f, .75889760f),
            new PointF(.41293940f, .58706070f),
            new PointF(.24110240f, .58706070f),
            new PointF(.24110240f, .68823220f),
            new PointF(.12055120f, .59413450f),
            new PointF(0f, .49996320f),
            new PointF(.12055120f, .40586540f),
            new PointF(.24110240f, .31169410f),
            new PointF(.24110240f, .41293940f),
            new PointF(.41293940f, .41293940f),
            new PointF(.41293940f, .24110240f),
            new PointF(.31176770f, .24110240f),
            new PointF(.40586540f, .12055120f)
        };

        /// <summary>
        /// Forty points in 0..1, paired by index with the 40 entries of cloudTypes; the last point
        /// repeats the first so the outline ends where it began.
        /// </summary>
        private static PointF[] cloudPoints =
        {
            new PointF(.218f, .136f), new PointF(.231f, .136f), new PointF(.243f, .138f), new PointF(.255f, .140f), new PointF(.303f, .055f), new PointF(.383f, 0), new PointF(.473f, 0), new PointF(.572f, 0), new PointF(.658f, .067f), new PointF(.704f, .166f), new PointF(.869f, .176f),
            new PointF(1f, .304f), new PointF(1f, .461f), new PointF(1f, .558f), new PointF(.95f, .644f), new PointF(.873f, .698f), new PointF(.873f, .699f), new PointF(.873f, .7f), new PointF(.873f, .702f), new PointF(.873f, .865f), new PointF(.766f, .998f), new PointF(.634f, .998f),
            new PointF(.589f, .998f), new PointF(.547f, .982f), new PointF(.511f, .956f), new PointF(.476f, .984f), new PointF(.435f, 1f), new PointF(.391f, 1f), new PointF(.270f, 1f), new PointF(.173f, .879f), new PointF(.173f, .730f), new PointF(.173f, .710f), new PointF(.174f, .690f),
            new PointF(.178f, .671f), new PointF(.077f, .648f), new PointF(0, .538f), new PointF(0, .406f), new PointF(0, .257f), new PointF(.098f, .136f), new PointF(.218f, .136f)
        };

        private static byte[] cloudTypes =
        {
            0, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3,
            3, 3
        };
    }

    /// <summary>
    /// Mutable scratch holder that UpdateVector overwrites in place. Being a class, the same two
    /// instances can be reused across every vertex in GetRoundedPolygon without being returned.
    /// </summary>
    public class SpecialVector
    {
        public float x { get; set; }
        public float y { get; set; }
        public float len { get; set; }
        public float nx { get; set; }
        public float ny { get; set; }
        public float ang { get; set; }
    }
}
