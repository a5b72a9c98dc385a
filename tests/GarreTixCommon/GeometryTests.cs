/*
 * Checks the geometry helpers against known values. A cubic Bezier arch gives a known crossing
 * point. A straight Bezier gives a known length and shortened length. Points near a rectangle give
 * known sides, and LengthUnit gives known conversions.
 */
using System.Collections.Generic;
using System.Drawing;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using GarreTix.Common.Utils;
using Xunit;

namespace Tests.GarreTixCommon
{
    public class GeometryTests
    {
        // An arch from (0,0) to (100,0) whose top, at the curve's middle, is (50,75).
        private static readonly List<PointF> Arch = new List<PointF> { new PointF(0, 0), new PointF(0, 100), new PointF(100, 100), new PointF(100, 0) };

        [Fact]
        public void LineCrossingACurveIsFoundWhereItCrosses()
        {
            // At t = 0.5 a cubic gives (P0 + 3P1 + 3P2 + P3) / 8 = (400, 600) / 8 = (50, 75),
            // where the line x = 50 meets it, halfway along the curve.
            var line = new List<PointF> { new PointF(50, -10), new PointF(50, 200) };

            var intersections = DrawingUtils.GetIntersectionsBetweenCurveAndLines(Arch, line);

            var intersection = Assert.Single(intersections);
            Assert.Equal(50, intersection.Location.X, 2);
            Assert.Equal(75, intersection.Location.Y, 2);
            Assert.Equal(0.5, intersection.Offset, 2);
        }

        [Fact]
        public void LineThatMissesTheCurveGivesNoIntersection()
        {
            // The segment runs from y = 80 to y = 200, past the arch's extreme y of 75, so it
            // never reaches the curve.
            var line = new List<PointF> { new PointF(50, 80), new PointF(50, 200) };

            Assert.Empty(DrawingUtils.GetIntersectionsBetweenCurveAndLines(Arch, line));
        }

        [Fact]
        public void CurveIsMeasuredAndShortenedAlongItsLength()
        {
            // control points at the thirds: the curve position is proportional to the distance
            var straight = new PolyBezierCurve(new PointF(0, 0), new PointF(100 / 3f, 0), new PointF(200 / 3f, 0), new PointF(100, 0));
            // With the control points at the thirds, the curve is the straight segment traced at
            // even speed, so its length is 100.
            Assert.Equal(100, straight.Length, 1);

            // RemoveFromStart(25) drops the first 25 units of length; the rest is 75 long and
            // still ends at x = 100.
            PolyBezierCurve rest = straight.RemoveFromStart(25);

            Assert.Equal(75, rest.Length, 1);
            Assert.Equal(100, rest.Points[rest.Points.Count - 1].X, 3);
            // The first half from RelativeSplitAt(0.5) ends, at its fourth point, on the arch's
            // middle (50, 75).
            Assert.Equal(new PointF(50, 75), new PolyBezierCurve(Arch).RelativeSplitAt(0.5)[0].Points[3]);
        }

        [Fact]
        public void NearestSideOfARectangle()
        {
            var bounds = new RectangleF(0, 0, 100, 50);

            // (50, 2) lies 2 from the top and (99, 25) lies 1 from the right; (50, 60) lies
            // outside, 10 below the bottom, and still maps to Bottom.
            Assert.Equal(Side.Top, MathUtils.GetNearestSide(bounds, new PointF(50, 2)));
            Assert.Equal(Side.Right, MathUtils.GetNearestSide(bounds, new PointF(99, 25)));
            Assert.Equal(Side.Bottom, MathUtils.GetNearestSide(bounds, new PointF(50, 60)));
        }

        [Fact]
        public void LengthsConvertBetweenUnitsAtTheResolution()
        {
            // 25.4 mm is one inch, so 96 px at 96 dpi; 192 px at 192 dpi is one inch, so 25.4 mm;
            // an inch is 72 points at any resolution.
            Assert.Equal(96, LengthUnit.Milimeter.ConvertTo(LengthUnit.Pixel, 25.4f, 96), 3);
            Assert.Equal(25.4, LengthUnit.Pixel.ConvertTo(LengthUnit.Milimeter, 192.0, 192), 3);
            Assert.Equal(72, LengthUnit.Inch.ConvertTo(LengthUnit.Point, 1f, 300), 3);
            // GetBySymbol returns the same shared Centimeter instance, not an equal copy.
            Assert.Same(LengthUnit.Centimeter, LengthUnit.GetBySymbol("cm"));
        }
    }
}
