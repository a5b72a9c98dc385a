/*
 * Builds GDI+ GraphicsPath outlines sized to a caller's RectangleF, each call returning a new
 * path. Two fixed icons come from unit-square coordinates scaled by width and height and offset by
 * the origin. The other shapes are frames, rings, a prohibition sign, a gear and banded arcs whose
 * thickness is a fraction of a side or radius. Hollow shapes add an inner figure to the same path,
 * so the default alternate fill leaves a hole. Round shapes are laid out on a circle of diameter
 * bounds.Width, then squashed vertically by a matrix to fit the height.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GarreTix.Common.Drawing
{
    public static partial class ShapeLibrary
    {
        /// <summary>
        /// Equipment shape.
        /// </summary>
        /// <param name="bounds"></param>
        /// <returns></returns>
        public static GraphicsPath GetEquipment(RectangleF bounds)
        {
            // Every constant below is a fraction of the width or height, so the icon stretches to
            // any bounds; for bounds (10, 20, 100, 50) the first point 0.3277571, 0.5394844 lands
            // at (42.78, 46.97).
            float x = bounds.X;
            float y = bounds.Y;
            float width = bounds.Width;
            float height = bounds.Height;

            // One path carries four figures, each ended by CloseFigure so the next AddBezier opens
            // a new figure instead of joining the previous outline.
            GraphicsPath orangeShape = new GraphicsPath();
            // Four Beziers, each starting where the last ended and finishing back on the first
            // point, trace a small closed loop; it lies inside the toothed outline built next, so
            // under the default alternate fill it shows as a hole.
            orangeShape.AddBezier(new PointF(0.3277571f * width + x, 0.5394844f * height + y), new PointF(0.4026482f * width + x, 0.5402197f * height + y), new PointF(0.462755f * width + x, 0.6015241f * height + y), new PointF(0.4620197f * width + x, 0.6764097f * height + y));
            orangeShape.AddBezier(new PointF(0.4620197f * width + x, 0.6764097f * height + y), new PointF(0.4612843f * width + x, 0.7513008f * height + y), new PointF(0.3999799f * width + x, 0.8114075f * height + y), new PointF(0.3250944f * width + x, 0.8106722f * height + y));
            orangeShape.AddBezier(new PointF(0.3250944f * width + x, 0.8106722f * height + y), new PointF(0.2502089f * width + x, 0.8099369f * height + y), new PointF(0.1900966f * width + x, 0.7486324f * height + y), new PointF(0.1908319f * width + x, 0.6737469f * height + y));
            orangeShape.AddBezier(new PointF(0.1908319f * width + x, 0.6737469f * height + y), new PointF(0.1915728f * width + x, 0.5988614f * height + y), new PointF(0.2528716f * width + x, 0.5387491f * height + y), new PointF(0.3277571f * width + x, 0.5394844f * height + y));
            orangeShape.CloseFigure();
            // The toothed outline alternates short Bezier curves with AddLines runs; each run
            // begins at the end point of the curve before it, and its last point sits a hair from
            // the next curve's start, so the pieces join into one continuous contour.
            orangeShape.AddBezier(new PointF(0.4553238f * width + x, 0.4640084f * height + y), new PointF(0.4730606f * width + x, 0.4748655f * height + y), new PointF(0.4893156f * width + x, 0.4878896f * height + y), new PointF(0.5037267f * width + x, 0.5027129f * height + y));
            orangeShape.AddLines(new PointF[] { new PointF(0.5037267f * width + x, 0.5027129f * height + y), new PointF(0.5792863f * width + x, 0.4679412f * height + y), new PointF(0.6344407f * width + x,  0.5622849f * height + y), new PointF(0.5673931f * width + x, 0.6192108f * height + y), new PointF(0.5673206f * width + x, 0.6190994f * height + y) });
            orangeShape.AddBezier(new PointF(0.5673206f * width + x, 0.6190994f * height + y), new PointF(0.5710474f * width + x, 0.6351817f * height + y), new PointF(0.5732143f * width + x, 0.6518601f * height + y), new PointF(0.5736265f * width + x, 0.6689674f * height + y));
            orangeShape.AddLines(new PointF[] { new PointF(0.5736265f * width + x, 0.6689674f * height + y), new PointF(0.6527011f * width + x, 0.6947592f * height + y), new PointF(0.6291208f * width + x, 0.8014584f * height + y), new PointF(0.5412447f * width + x, 0.7977149f * height + y), new PointF(0.541267f * width + x, 0.7976035f * height + y) });
            orangeShape.AddBezier(new PointF(0.541267f * width + x, 0.7976035f * height + y), new PointF(0.5312678f * width + x, 0.8150952f * height + y), new PointF(0.5191963f * width + x, 0.8312444f * height + y), new PointF(0.5053979f * width + x, 0.8457112f * height + y));
            orangeShape.AddLines(new PointF[] { new PointF(0.5053979f * width + x, 0.8457112f * height + y), new PointF(0.5430105f * width + x, 0.9198949f * height + y), new PointF(0.4508339f * width + x, 0.9785867f * height + y), new PointF(0.3914012f * width + x, 0.9137505f * height + y), new PointF(0.3914179f * width + x, 0.9137394f * height + y) });
            orangeShape.AddBezier(new PointF(0.3914179f * width + x, 0.9137394f * height + y), new PointF(0.3699488f * width + x, 0.9195718f * height + y), new PointF(0.3473378f * width + x, 0.9225855f * height + y), new PointF(0.323997f * width + x, 0.9223571f * height + y));
            orangeShape.AddLines(new PointF[] { new PointF(0.323997f * width + x, 0.9223571f * height + y), new PointF(0.3204207f * width + x, 0.9222958f * height + y), new PointF(0.2907963f * width + x, 1.0f * height + y), new PointF(0.1853783f * width + x, 0.9712223f * height + y), new PointF(0.1934222f * width + x, 0.8836303f * height + y), new PointF(0.1935615f * width + x, 0.8836693f * height + y) });
            orangeShape.AddBezier(new PointF(0.1935615f * width + x, 0.8836693f * height + y), new PointF(0.1772229f * width + x, 0.8732355f * height + y), new PointF(0.162199f * width + x, 0.8609412f * height + y), new PointF(0.1487795f * width + x, 0.8470816f * height + y));
            orangeShape.AddLines(new PointF[] { new PointF(0.1487795f * width + x, 0.8470816f * height + y), new PointF(0.0731475f * width + x, 0.8817028f * height + y), new PointF(0.018188f * width + x, 0.7872534f * height + y), new PointF(0.08535267f * width + x, 0.7304612f * height + y), new PointF(0.08540837f * width + x, 0.7305503f * height + y) });
            orangeShape.AddBezier(new PointF(0.08540837f * width + x, 0.7305503f * height + y), new PointF(0.0818989f * width + x, 0.7152479f * height + y), new PointF(0.07980436f * width + x, 0.6994162f * height + y), new PointF(0.07928629f * width + x, 0.6831891f * height + y));
            orangeShape.AddLines(new PointF[] { new PointF(0.07928629f * width + x, 0.6831891f * height + y), new PointF(0.0f * width + x, 0.6580434f * height + y), new PointF(0.02271689f * width + x, 0.5511548f * height + y), new PointF(0.1106265f * width + x, 0.5541908f * height + y), new PointF(0.1106153f * width + x, 0.5542632f * height + y) });
            orangeShape.AddBezier(new PointF(0.1106153f * width + x, 0.5542632f * height + y), new PointF(0.120141f * width + x, 0.5372896f * height + y), new PointF(0.1315998f * width + x, 0.5215527f * height + y), new PointF(0.1447129f * width + x, 0.5073588f * height + y));
            orangeShape.AddLines(new PointF[] { new PointF(0.1447129f * width + x, 0.5073588f * height + y), new PointF(0.1059026f * width + x, 0.4338046f * height + y), new PointF(0.1971155f * width + x, 0.3736199f * height + y), new PointF(0.2575955f * width + x, 0.4374979f * height + y), new PointF(0.2575509f * width + x, 0.4375314f * height + y) });
            orangeShape.AddBezier(new PointF(0.2575509f * width + x, 0.4375314f * height + y), new PointF(0.2798222f * width + x, 0.4310806f * height + y), new PointF(0.3033858f * width + x, 0.4276603f * height + y), new PointF(0.3277404f * width + x, 0.4277884f * height + y));
            orangeShape.AddLines(new PointF[] { new PointF(0.3277404f * width + x, 0.4277884f * height + y), new PointF(0.3558831f * width + x, 0.3495382f * height + y), new PointF(0.4618358f * width + x, 0.3763105f * height + y), new PointF(0.4554519f * width + x, 0.4640363f * height + y), new PointF(0.4553238f * width + x, 0.4640084f * height + y) });
            // The contour's last point equals its first, so closing it adds no visible edge.
            orangeShape.CloseFigure();

            // A second, smaller closed loop of four Beziers, centred near (0.67, 0.27) of the
            // bounds, becomes the hole of the outline that follows.
            orangeShape.AddBezier(new PointF(0.6335829f * width + x, 0.1617423f * height + y), new PointF(0.6920741f * width + x, 0.1429359f * height + y), new PointF(0.7547433f * width + x, 0.1751006f * height + y), new PointF(0.7735552f * width + x, 0.233603f * height + y));
            orangeShape.AddBezier(new PointF(0.7735552f * width + x, 0.233603f * height + y), new PointF(0.7923616f * width + x, 0.2920887f * height + y), new PointF(0.7602025f * width + x, 0.3547578f * height + y), new PointF(0.7017057f * width + x, 0.3735753f * height + y));
            orangeShape.AddBezier(new PointF(0.7017057f * width + x, 0.3735753f * height + y), new PointF(0.6432089f * width + x, 0.3923872f * height + y), new PointF(0.5805396f * width + x, 0.3602282f * height + y), new PointF(0.5617278f * width + x, 0.3017202f * height + y));
            orangeShape.AddBezier(new PointF(0.5617278f * width + x, 0.3017202f * height + y), new PointF(0.5429103f * width + x, 0.243229f * height + y), new PointF(0.5750749f * width + x, 0.1805597f * height + y), new PointF(0.6335829f * width + x, 0.1617423f * height + y));
            orangeShape.CloseFigure();

            // Same curve-and-line pattern as the first toothed outline, placed around the
            // upper-right loop; it also ends on its own start point before CloseFigure.
            orangeShape.AddBezier(new PointF(0.7133538f * width + x, 0.06995555f * height + y), new PointF(0.7299765f * width + x, 0.07382711f * height + y), new PointF(0.7459975f * width + x, 0.07975423f * height + y), new PointF(0.7610604f * width + x, 0.08756421f * height + y));
            orangeShape.AddLines(new PointF[] { new PointF(0.7610604f * width + x, 0.08756421f * height + y), new PointF(0.8108838f * width + x, 0.04093274f * height + y), new PointF(0.878249f * width + x, 0.1001036f * height + y), new PointF(0.8407812f * width + x, 0.1617813f * height + y), new PointF(0.8407032f * width + x, 0.1617088f * height + y) });
            orangeShape.AddBezier(new PointF(0.8407032f * width + x, 0.1617088f * height + y), new PointF(0.8477667f * width + x, 0.1732734f * height + y), new PointF(0.8537774f * width + x, 0.1856958f * height + y), new PointF(0.8585235f * width + x, 0.1989093f * height + y));
            orangeShape.AddLines(new PointF[] { new PointF(0.8585235f * width + x, 0.1989093f * height + y), new PointF(0.9267689f * width + x, 0.1985138f * height + y), new PointF(0.9360217f * width + x, 0.2876934f * height + y), new PointF(0.8666343f * width + x, 0.3075359f * height + y), new PointF(0.8666232f * width + x, 0.3074412f * height + y) });
            orangeShape.AddBezier(new PointF(0.8666232f * width + x, 0.3074412f * height + y), new PointF(0.8633699f * width + x, 0.3236405f * height + y), new PointF(0.8581558f * width + x, 0.339344f * height + y), new PointF(0.8511536f * width + x, 0.3541785f * height + y));
            orangeShape.AddLines(new PointF[] { new PointF(0.8511536f * width + x, 0.3541785f * height + y), new PointF(0.8996401f * width + x, 0.4022026f * height + y), new PointF(0.8430707f * width + x, 0.4717627f * height + y), new PointF(0.7800115f * width + x, 0.4366568f * height + y), new PointF(0.7800115f * width + x, 0.4366456f * height + y) });
            orangeShape.AddBezier(new PointF(0.7800115f * width + x, 0.4366456f * height + y), new PointF(0.764815f * width + x, 0.4467451f * height + y), new PointF(0.7479917f * width + x, 0.454945f * height + y), new PointF(0.7297704f * width + x, 0.4608109f * height + y));
            orangeShape.AddLines(new PointF[] { new PointF(0.7297704f * width + x, 0.4608109f * height + y), new PointF(0.7269572f * width + x, 0.461691f * height + y), new PointF(0.724016f * width + x, 0.5298529f * height + y), new PointF(0.6344908f * width + x, 0.5347382f * height + y), new PointF(0.6180799f * width + x, 0.4644652f * height + y), new PointF(0.6181969f * width + x, 0.4644541f * height + y) });
            orangeShape.AddBezier(new PointF(0.6181969f * width + x, 0.4644541f * height + y), new PointF(0.6027719f * width + x, 0.4605602f * height + y), new PointF(0.5878928f * width + x, 0.4548838f * height + y), new PointF(0.5738549f * width + x, 0.447564f * height + y));
            orangeShape.AddLines(new PointF[] { new PointF(0.5738549f * width + x, 0.447564f * height + y), new PointF(0.5239313f * width + x, 0.4940952f * height + y), new PointF(0.4566942f * width + x, 0.4347906f * height + y), new PointF(0.4942845f * width + x, 0.3731854f * height + y), new PointF(0.494357f * width + x, 0.3732411f * height + y) });
            orangeShape.AddBezier(new PointF(0.494357f * width + x, 0.3732411f * height + y), new PointF(0.4876611f * width + x, 0.3622392f * height + y), new PointF(0.481929f * width + x, 0.3504518f * height + y), new PointF(0.4773221f * width + x, 0.3379458f * height + y));
            orangeShape.AddLines(new PointF[] { new PointF(0.4773221f * width + x, 0.3379458f * height + y), new PointF(0.4090879f * width + x, 0.3388984f * height + y), new PointF(0.3990998f * width + x, 0.2497967f * height + y), new PointF(0.4683311f * width + x, 0.2294027f * height + y), new PointF(0.4683367f * width + x, 0.2294696f * height + y) });
            orangeShape.AddBezier(new PointF(0.4683367f * width + x, 0.2294696f * height + y), new PointF(0.4713615f * width + x, 0.2137828f * height + y), new PointF(0.4762135f * width + x, 0.1985695f * height + y), new PointF(0.4827423f * width + x, 0.1841194f * height + y));
            orangeShape.AddLines(new PointF[] { new PointF(0.4827423f * width + x, 0.1841194f * height + y), new PointF(0.4334871f * width + x, 0.1368918f * height + y), new PointF(0.4889201f * width + x, 0.06642936f * height + y), new PointF(0.5525362f * width + x, 0.1005047f * height + y), new PointF(0.5525196f * width + x, 0.1005437f * height + y) });
            orangeShape.AddBezier(new PointF(0.5525196f * width + x, 0.1005437f * height + y), new PointF(0.5681952f * width + x, 0.08975345f * height + y), new PointF(0.5856535f * width + x, 0.0809909f * height + y), new PointF(0.6046436f * width + x, 0.07478525f * height + y));
            orangeShape.AddLines(new PointF[] { new PointF(0.6046436f * width + x, 0.07478525f * height + y), new PointF(0.6062981f * width + x, 0.006584445f * height + y), new PointF(0.6957229f * width + x, 0.0f * height + y), new PointF(0.7134597f * width + x, 0.06994441f * height + y), new PointF(0.7133538f * width + x, 0.06995555f * height + y) });
            orangeShape.CloseFigure();

            // Points run from 0 to about 0.94 of the width and from 0 to 1 of the height, so the
            // icon touches the left, top and bottom edges but stops short of the right one.
            return orangeShape;
        }


        /// <summary>
        /// Target shape with arrows.
        /// </summary>
        /// <param name="bounds"></param>
        /// <returns></returns>
        public static GraphicsPath GetTargetWithArrows(RectangleF bounds)
        {
            // Same scheme as GetEquipment: fractions of width and height offset by the bounds
            // origin.
            float x = bounds.X;
            float y = bounds.Y;
            float width = bounds.Width;
            float height = bounds.Height;

            GraphicsPath newShape = new GraphicsPath();
            // The three ellipses share one centre, e.g. 0.29004 + 0.22263 / 2 = 0.40136 across,
            // with widths of about 0.22, 0.52 and 0.80; each is its own closed figure, so
            // alternate fill shows them as alternating rings.
            newShape.AddEllipse(0.29003989519157f * width + x, 0.485804892355265f * height + y, 0.222631743875472f * width, 0.223293272428593f * height);
            newShape.AddEllipse(0.142667497238135f * width + x, 0.33799473054603f * height + y, 0.517376375269055f * width, 0.518913871316921f * height);
            newShape.AddEllipse(0.0f * width + x, 0.194903228675224f * height + y, 0.802711486816406f * width, 0.805096864700317f * height);
            // StartFigure keeps the open strokes that follow from being joined to the last ellipse
            // or to one another.
            newShape.StartFigure();
            // The shaft runs from near the top-right corner to exactly the common centre of the
            // rings, (0.40136, 0.59745).
            newShape.AddLine(0.88266384601593f * width + x, 0.109994494915009f * height + y, 0.401355654001236f * width + x, 0.597451627254486f * height + y);
            newShape.StartFigure();
            // This polyline bends at the ring centre, forming a V around the shaft's inner end.
            newShape.AddLines(new PointF[] { new PointF(0.338646489381790f * width + x, 0.342713475227356f * height + y), new PointF(0.401355654001236f * width + x, 0.597451627254486f * height + y), new PointF(0.661608278751373f * width + x, 0.628902435302734f * height + y) });
            newShape.StartFigure();
            // The same V moved by (+0.3384, -0.3427) of the bounds, which puts its bend on the
            // shaft about 70% of the way from the centre to the shaft's outer end; these last
            // three figures stay open when stroked.
            newShape.AddLines(new PointF[] { new PointF(0.677038252353668f * width + x, 0.0f * height + y), new PointF(0.739747524261475f * width + x, 0.254738062620163f * height + y), new PointF(1.0f * width + x, 0.286188900470734f * height + y) });

            return newShape;
        }

        /// <summary>
        /// Frame shape around the bounds with the specified thickness.
        /// </summary>
        /// <param name="bounds">The bounding rectangle of the shape.</param>
        /// <param name="thickness">The frame thickness relative to the smaller of the width and height.</param>
        /// <returns></returns>
        public static GraphicsPath GetFramePath(RectangleF bounds, float thickness, int rounding)
        {
            // Outer and inner outlines go into one path, so filling with the default alternate
            // mode paints only the band between them.
            GraphicsPath shape = new GraphicsPath();
            // A rounding of 0 uses plain rectangles; any other value is passed as the corner
            // argument to GetRoundRectPath for both outlines.
            if (rounding == 0)
            {
                shape.AddRectangle(bounds);
                // thickness scales the shorter side: for 200 x 100 bounds and thickness 0.1 the
                // band is 10 wide and the inner rectangle is (X + 10, Y + 10, 180, 80); thickness
                // 0.5 there gives an inner height of 0.
                float width = ((bounds.Width < bounds.Height) ? (bounds.Width) : (bounds.Height)) * thickness;
                shape.AddRectangle(new RectangleF(
                    bounds.X + width,
                    bounds.Y + width,
                    bounds.Width - width * 2,
                    bounds.Height - width * 2));
            }
            else
            {
                // AddPath with connect false keeps each rounded outline a separate figure; the
                // inner outline gets the same rounding value as the outer one, not a reduced one.
                shape.AddPath(GarreTix.Common.Drawing.DrawingUtils.GetRoundRectPath(bounds, rounding), false);
                float width = ((bounds.Width < bounds.Height) ? (bounds.Width) : (bounds.Height)) * thickness;
                RectangleF newBounds = new RectangleF(
                    bounds.X + width,
                    bounds.Y + width,
                    bounds.Width - width * 2,
                    bounds.Height - width * 2);
                shape.AddPath(GarreTix.Common.Drawing.DrawingUtils.GetRoundRectPath(newBounds, rounding), false);
            }
            return shape;
        }


        /// <summary>
        /// Frame path going around the bounds by the specified thickness in one direction.
        /// </summary>
        /// <param name="bounds"></param>
        /// <param name="thickness"></param>
        /// <returns></returns>
        public static GraphicsPath GetHalfFramePath(RectangleF bounds, float thickness)
        {
            // Traces an L-shaped band along the top and left edges, with its ends cut on 45-degree
            // diagonals toward the top-right and bottom-left corners.
            GraphicsPath shape = new GraphicsPath();
            // For bounds (0, 0, 100, 50) and thickness 0.2 the band is 10 wide and the points are
            // (0,0), (100,0), (90,10), (10,10), (10,40), (0,50), (0,0); AddPolygon closes the
            // shape in any case, so the final repeat of the first point adds no edge.
            float width = ((bounds.Width < bounds.Height) ? (bounds.Width) : (bounds.Height)) * thickness;
            shape.AddPolygon(new PointF[]{new PointF(bounds.X, bounds.Y),
                                          new PointF(bounds.Right, bounds.Y),
                                          new PointF(bounds.Right - width, bounds.Y + width),
                                          new PointF(bounds.X + width, bounds.Y + width),
                                          new PointF(bounds.X + width, bounds.Bottom - width),
                                          new PointF(bounds.X, bounds.Bottom),
                                          new PointF(bounds.X, bounds.Y)});
            return shape;
        }

        /// <summary>
        /// Script for making custom half-frame shapes.
        /// </summary>
        /// <param name="bounds"></param>
        /// <param name="thickness"></param>
        /// <returns></returns>
        public static PointF[] GetHalfFramePoints(RectangleF bounds, float thickness)
        {
            // Returns the same seven points GetHalfFramePath passes to AddPolygon, so callers can
            // alter or transform them before building a path; a change to one point list needs the
            // same change in the other to keep the two matching.
            float width = ((bounds.Width < bounds.Height) ? (bounds.Width) : (bounds.Height)) * thickness;
            return new PointF[]{new PointF(bounds.X, bounds.Y),
                                          new PointF(bounds.Right, bounds.Y),
                                          new PointF(bounds.Right - width, bounds.Y + width),
                                          new PointF(bounds.X + width, bounds.Y + width),
                                          new PointF(bounds.X + width, bounds.Bottom - width),
                                          new PointF(bounds.X, bounds.Bottom),
                                          new PointF(bounds.X, bounds.Y)};
        }



        /// <summary>
        /// Round prohibition sign shape with an ellipse to the specified thickness.
        /// </summary>
        /// <param name="bounds"></param>
        /// <param name="thickness"></param>
        /// <returns></returns>
        public static GraphicsPath GetProhibitionSignPath(this RectangleF bounds, float thickness)
        {
            // Declared as an extension on RectangleF, so it can be called as
            // bounds.GetProhibitionSignPath(thickness).
            GraphicsPath shape = new GraphicsPath();

            // Bounds under 1 in either dimension return an empty path; the check also keeps the
            // later Height / Width scale from dividing by zero.
            if (bounds.Width >= 1.0f && bounds.Height >= 1.0f)
            {
                // Drawn first as a circle of diameter Width at the bounds origin; the matrix at
                // the end squashes it to the real height.
                RectangleF modifiedBounds = new RectangleF(
                    bounds.X,
                    bounds.Y,
                    bounds.Width, //Just use width for creating a circle.
                    bounds.Width); 
                shape.AddEllipse(modifiedBounds);

                // radius comes from the smaller side of the original bounds, not from the circle;
                // for 100 x 100 and thickness 0.2, radius is 50 and ellipseDistance 40, so the
                // inner bounds are (X + 40, Y + 40, 20, 20).
                float radius = Math.Min(bounds.Width, bounds.Height) / 2.0f;
                float ellipseDistance = radius * (1.0f - thickness); //Distance of the inside ellipse from the center.
                // ellipseDistance is treated as an arc length on a circle of that radius and
                // turned into degrees: 40 / (2 * pi * 50) * 360 is about 45.8.
                float insideAngle = (float)(((ellipseDistance) / Math.PI / 2 / radius) * 360.0); //Convert the arc size to angles.
                // The two GetChordPath pieces on these inner bounds start 180 degrees apart and
                // each sweeps 180 - 2 * insideAngle, leaving two gaps of 2 * insideAngle between
                // them; with the numbers above they start near 90.8 and 270.8 degrees, sweep about
                // 88.3 and leave gaps of about 91.7.
                RectangleF ellipseBounds = new RectangleF(
                    modifiedBounds.X + ellipseDistance,
                    modifiedBounds.Y + ellipseDistance,
                    modifiedBounds.Width - ellipseDistance * 2,
                    modifiedBounds.Height - ellipseDistance * 2);
                //Top-right cut out.
                shape.AddPath(GetChordPath(ellipseBounds, 45.0f + insideAngle, 180.0f - insideAngle * 2), false);
                //Bottom-left cut out.
                shape.AddPath(GetChordPath(ellipseBounds, 45.0f + insideAngle + 180.0f, 180.0f - insideAngle * 2), false);

                // Translate to the origin, scale Y by Height / Width and translate back, appended
                // in that order, so the top-left corner stays put while the circle of diameter
                // Width becomes an ellipse filling the bounds; 200 x 100 bounds give a Y scale of
                // 0.5.
                Matrix matrix = new Matrix();
                matrix.Translate(-bounds.X, -bounds.Y, MatrixOrder.Append);
                matrix.Scale(1, bounds.Height / bounds.Width, MatrixOrder.Append);
                matrix.Translate(bounds.X, bounds.Y, MatrixOrder.Append);
                shape.Transform(matrix);
            }

            return shape;
        }


        /// <summary>
        /// Shape of an ellipse-shaped frame around an ellipse.
        /// </summary>
        /// <param name="bounds"></param>
        /// <param name="thickness"></param>
        /// <returns></returns>
        public static GraphicsPath GetEllipseHollowPath(RectangleF bounds, float thickness)
        {
            GraphicsPath shape = new GraphicsPath();
            shape.AddEllipse(bounds);
            // No size guard here: the outer ellipse fills the bounds and the inner one is inset by
            // the same amount on every side, taken from the shorter side; for 100 x 60 and
            // thickness 0.25 the inset is 30 * 0.75 = 22.5, leaving an inner ellipse 55 x 15 that
            // alternate fill shows as a hole.
            float ellipseDistance = Math.Min(bounds.Width, bounds.Height) / 2.0f * (1.0f - thickness); //Distance of the inside ellipse from the center.
            shape.AddEllipse(new RectangleF(
                bounds.X + ellipseDistance,
                bounds.Y + ellipseDistance,
                bounds.Width - ellipseDistance * 2,
                bounds.Height - ellipseDistance * 2));
            return shape;
        }

        /// <summary>
        /// Path for an gear-shaped ellipse-frame with a certain number of gear tips.
        /// </summary>
        /// <param name="bounds"></param>
        /// <param name="tips"></param>
        /// <param name="thickness"></param>
        /// <returns></returns>
        public static GraphicsPath GetGearPath(RectangleF bounds, int tips, float thickness, float gearToothHeight = .1f)
        {
            GraphicsPath shape = new GraphicsPath();
            // Bounds under 1 in either dimension return an empty path, which also keeps the final
            // scale from dividing by zero.
            if (bounds.Width >= 1.0f && bounds.Height >= 1.0f)
            {
                // As with the prohibition sign, the gear is laid out on a circle of diameter Width
                // and squashed to the real height at the end.
                RectangleF modifiedBounds = new RectangleF(
                    bounds.X,
                    bounds.Y,
                    bounds.Width, //Just use width for creating a circle.
                    bounds.Width);
                PointF center = DrawingUtils.GetCenterOfRectangle(modifiedBounds);
                // Tooth roots sit on innerCircle, from InflateRectangle with a negative amount of
                // Width * gearToothHeight, while tooth tips reach outerRadius, half the circle's
                // width.
                RectangleF innerCircle = DrawingUtils.InflateRectangle(modifiedBounds, -modifiedBounds.Width * gearToothHeight);
                float innerRadius = innerCircle.Width / 2;
                float outerRadius = modifiedBounds.Width / 2;

                // Each step covers 360 / tips degrees and is cut at 0, 0.3, 0.4, 0.9 and 1.0 of
                // the step: an inner arc for the first 30%, a flank out, a straight tooth top for
                // half the step and a flank back in; with 10 tips the cuts fall at 0, 10.8, 14.4,
                // 32.4 and 36 degrees. A tips value of 0 or less skips the loop and leaves only
                // the centre hole.
                for (int i = 0; i < tips; i++)
                {
                    float inToHere = i * (360.0f / tips);
                    float outFromHere = (i + 0.3f) * (360.0f / tips);
                    float outToHere = (i + 0.4f) * (360.0f / tips);
                    float inFromHere = (i + 0.9f) * (360.0f / tips);
                    float endHere = (i + 1) * (360.0f / tips);

                    // The arc starts at 90 minus the step angle with a negative sweep, the same
                    // 90-minus relation between arc angles and RotatePoint angles that the arc
                    // methods below use; nothing here starts a new figure, so the arcs and tooth
                    // lines form one contour.
                    shape.AddArc(innerCircle, 90.0f - inToHere, -(outFromHere - inToHere));
                    PointF from = DrawingUtils.RotatePoint(center, outFromHere, innerRadius);
                    PointF up = DrawingUtils.RotatePoint(center, outToHere, outerRadius);
                    PointF over = DrawingUtils.RotatePoint(center, inFromHere, outerRadius);
                    PointF to = DrawingUtils.RotatePoint(center, endHere, innerRadius);
                    shape.AddLines(new PointF[] { from, up, over, to });
                }

                // The hole's inset uses the circle's width, as both sides of modifiedBounds equal
                // Width; for Width 100 and thickness 0.3 the inset is 35 and the hole is 30 across
                // before squashing.
                float ellipseDistance = Math.Min(modifiedBounds.Width, modifiedBounds.Height) / 2.0f * (1.0f - thickness); //Distance of the inside ellipse from the center.
                shape.AddEllipse(new RectangleF(
                    modifiedBounds.X + ellipseDistance,
                    modifiedBounds.Y + ellipseDistance,
                    modifiedBounds.Width - ellipseDistance * 2,
                    modifiedBounds.Height - ellipseDistance * 2));

                // Same translate, scale, translate sequence as the prohibition sign, fitting the
                // circle to the bounds' height about the top-left corner.
                Matrix matrix = new Matrix();
                matrix.Translate(-bounds.X, -bounds.Y, MatrixOrder.Append);
                matrix.Scale(1, bounds.Height / bounds.Width, MatrixOrder.Append);
                matrix.Translate(bounds.X, bounds.Y, MatrixOrder.Append);
                shape.Transform(matrix);
            }

            return shape;
        }

        /// <summary>
        /// Two rectangles that make up a pie, with a round frame.
        /// </summary>
        /// <param name="bounds"></param>
        /// <param name="thickness"></param>
        /// <returns></returns>
        public static GraphicsPath GetBlockArcPath(RectangleF bounds, float thickness, float startAngle = 180.0f, float sweepAngle = 180.0f)
        {
            GraphicsPath shape = new GraphicsPath();

            // Circle of diameter Width again, squashed to the bounds' height by the matrix at the
            // end.
            RectangleF modifiedBounds = new RectangleF(
                bounds.X,
                bounds.Y,
                bounds.Width, //Just use width for creating an outer circle.
                bounds.Width);
            // bufferWidth is the band width as a fraction of the radius: Width 100 and thickness
            // 0.2 give 10, inner bounds 80 across and innerRadius 40; thickness 1 collapses the
            // inner bounds to nothing.
            float bufferWidth = modifiedBounds.Width / 2 * thickness;
            RectangleF innerBounds = new RectangleF(
                modifiedBounds.X + bufferWidth,
                modifiedBounds.Y + bufferWidth,
                modifiedBounds.Width - bufferWidth * 2,
                modifiedBounds.Height - bufferWidth * 2); //Use a buffer against the other rectangle coordinates for creating an inner circle.
            RectangleF middleBounds = modifiedBounds; //Same bounds as the big circle.
            PointF center = DrawingUtils.GetCenterOfRectangle(modifiedBounds);
            float modifiedRadius = modifiedBounds.Width / 2;
            float innerRadius = modifiedRadius - bufferWidth;
            float endAngle = startAngle + sweepAngle;


            // The check runs after the setup values and only looks at Width, since modifiedBounds'
            // height is Width too; a zero or negative width returns an empty path before the
            // Height / Width division.
            if (modifiedBounds.Width <= 0.0f || modifiedBounds.Height <= 0.0f)
            {
                return shape;
            }

            //Outside arc.
            shape.AddArc(middleBounds, startAngle, sweepAngle);

            // Band ends are placed with RotatePoint at 90 minus the arc angle, so they meet the
            // arcs' ends; outerStart and innerStart are used only by the closing line.
            PointF outerStart = DrawingUtils.RotatePoint(center, 90.0f - startAngle, modifiedRadius);
            PointF innerStart = DrawingUtils.RotatePoint(center, 90.0f - startAngle, innerRadius);

            PointF outerEnd = DrawingUtils.RotatePoint(center, 90.0f - endAngle, modifiedRadius);
            PointF innerEnd = DrawingUtils.RotatePoint(center, 90.0f - endAngle, innerRadius);


            //Line at the end.
            shape.AddLine(outerEnd, innerEnd);

            //Inside arc.
            if (innerBounds.Width > 0.0f && innerBounds.Height > 0.0f)
            {
                // The inner arc runs back from the end angle with a negative sweep, so the outline
                // keeps going one way round; for the defaults 180 and 180 the outer arc covers 180
                // to 360 and this one runs from 0 back to 180. When the inner bounds have no area,
                // as at thickness 1, it is skipped and both inner points sit at the centre,
                // turning the band into a pie wedge.
                shape.AddArc(innerBounds, (startAngle + sweepAngle) % 360.0f, -sweepAngle);
            }

            //Line back to where it started.
            shape.AddLine(innerStart, outerStart);

            //Close it.
            shape.CloseFigure();

            // Applied after CloseFigure so both arcs and the joining lines scale together, fitting
            // the circle into the bounds' height.
            Matrix matrix = new Matrix();
            matrix.Translate(-bounds.X, -bounds.Y, MatrixOrder.Append);
            matrix.Scale(1, bounds.Height / bounds.Width, MatrixOrder.Append);
            matrix.Translate(bounds.X, bounds.Y, MatrixOrder.Append);
            shape.Transform(matrix);

            return shape;
        }

        /// <summary>
        /// Two rectangles that make up a pie, with a round frame and pointed arrows at each end.
        /// </summary>
        /// <param name="bounds"></param>
        /// <param name="thickness"></param>
        /// <returns></returns>
        public static GraphicsPath GetDoubleArrowedArcPath(RectangleF bounds, float arrowThickness, float relativeArrowLength,  float thickness, float startAngle, float sweepAngle)
        {
            GraphicsPath shape = new GraphicsPath();


            // Arrow length grows with the width and with the aspect ratio: relativeArrowLength 0.1
            // on 200 x 100 bounds gives 0.1 * 200 * 2 = 40 before the final vertical scaling.
            float absoluteArrowLength = relativeArrowLength * bounds.Width * (bounds.Width / bounds.Height);
            RectangleF modifiedBounds = new RectangleF(
                bounds.X,
                bounds.Y,
                bounds.Width, //Just use width for creating an outer circle.
                bounds.Width);
            // bufferWidth sets the band and arrowBufferWidth the arrowhead, both as fractions of
            // the radius; half their difference insets the outer arc so band and arrowheads share
            // a centre line.
            float bufferWidth = modifiedBounds.Width / 2 * thickness;
            float arrowBufferWidth = modifiedBounds.Width / 2 * arrowThickness;
            float innerBufferWidth = arrowBufferWidth - bufferWidth;
            float halfInnerBufferWidth = innerBufferWidth / 2;
            RectangleF middleBounds = new RectangleF(
                modifiedBounds.X + halfInnerBufferWidth,
                modifiedBounds.Y + halfInnerBufferWidth,
                modifiedBounds.Width - innerBufferWidth,
                modifiedBounds.Height - innerBufferWidth); //Big circle inset by half of the inner buffer.
            RectangleF innerBounds = new RectangleF(
                middleBounds.X + bufferWidth,
                middleBounds.Y + bufferWidth,
                middleBounds.Width - bufferWidth * 2,
                middleBounds.Height - bufferWidth * 2); //Use a buffer from the middle circle for creating an inner circle.

            PointF center = DrawingUtils.GetCenterOfRectangle(modifiedBounds);
            float modifiedRadius = modifiedBounds.Width / 2;
            // Worked through for Width 100, thickness 0.2 and arrowThickness 0.4: bufferWidth 10
            // and arrowBufferWidth 20, so middleBounds is inset 5 (radius 45) and innerBounds 15
            // (radius 35); middleRadius is 30, innerRadius 35 and outerRadius 45. The band spans
            // radii 35 to 45 and the arrowheads 30 to 50, both centred on radius 40.
            float middleRadius = modifiedRadius - arrowBufferWidth;
            float innerRadius = middleRadius + halfInnerBufferWidth;
            float outerRadius = modifiedRadius - innerBufferWidth / 2;
            float endAngle = startAngle + sweepAngle;


            // Same width-only guard as GetBlockArcPath, since modifiedBounds' height equals its
            // width.
            if (modifiedBounds.Width <= 0.0f || modifiedBounds.Height <= 0.0f)
            {
                return shape;
            }

            //Outside arc.
            shape.AddArc(middleBounds, startAngle, sweepAngle);

            // outerStart and outerEnd lie on the outer arc (radius 45 in the example) and
            // innerStart and innerEnd on the inner arc, placed at 90 minus the arc angles as in
            // GetBlockArcPath.
            PointF outerStart = DrawingUtils.RotatePoint(center, 90.0f - startAngle, outerRadius);
            PointF innerStart = DrawingUtils.RotatePoint(center, 90.0f - startAngle, innerRadius);

            PointF outerEnd = DrawingUtils.RotatePoint(center, 90.0f - endAngle, outerRadius);
            PointF innerEnd = DrawingUtils.RotatePoint(center, 90.0f - endAngle, innerRadius);

            //Arrow end.
            var top = DrawingUtils.RotatePoint(center, 90.0f - endAngle, modifiedRadius);
            // At the end angle the arrowhead base runs from top at full radius to bottom at
            // middleRadius, 50 and 30 in the example; its tip starts at middle, their mean radius,
            // and is moved absoluteArrowLength along -endAngle by MoveFromPoint.
            var bottom = DrawingUtils.RotatePoint(center, 90.0f - endAngle, middleRadius);
            var middle = DrawingUtils.RotatePoint(center, 90.0f - endAngle, (middleRadius + modifiedRadius) / 2);
            float rotationAngle = -endAngle;
            // The next polyline walks outerEnd, top, tip, bottom, innerEnd, so the contour widens
            // from the band to the arrowhead base, reaches the tip and narrows back before the
            // inner arc.
            var arrowEnd = DrawingUtils.MoveFromPoint(middle, rotationAngle, absoluteArrowLength);

            //Line at the end.
            shape.AddLines(new PointF[] { outerEnd, top, arrowEnd, bottom, innerEnd });

            //Inside arc.
            if (innerBounds.Width > 0.0f && innerBounds.Height > 0.0f)
            {
                // The inner arc returns from the end angle to the start angle with a negative
                // sweep, keeping the contour one-directional; it is skipped when the inner bounds
                // have no area.
                shape.AddArc(innerBounds, (startAngle + sweepAngle) % 360.0f, -sweepAngle);
            }

            //Arrow start.
            var arrowStartOuter = DrawingUtils.RotatePoint(center, 90.0f - startAngle, modifiedRadius);
            // The start arrowhead uses the same radii at startAngle, but its tip is moved by the
            // negated length, so relative to its rotation it points the opposite way from the end
            // arrow; the closing polyline runs innerStart, inner base, tip, outer base,
            // outerStart.
            var arrowStartInner = DrawingUtils.RotatePoint(center, 90.0f - startAngle, middleRadius);
            var arrowStartMiddle = DrawingUtils.RotatePoint(center, 90.0f - startAngle, (middleRadius + modifiedRadius) / 2);
            rotationAngle = -startAngle;
            var arrowStartInsideEnd = DrawingUtils.MoveFromPoint(arrowStartMiddle, rotationAngle, -absoluteArrowLength);

            //Line back to where it started.
            shape.AddLines(new PointF[] { innerStart, arrowStartInner, arrowStartInsideEnd, arrowStartOuter, outerStart });

            //Close it.
            shape.CloseFigure();

            // As in the other round shapes, the path built on a circle of diameter Width is scaled
            // vertically by Height / Width about the bounds' top-left corner.
            Matrix matrix = new Matrix();
            matrix.Translate(-bounds.X, -bounds.Y, MatrixOrder.Append);
            matrix.Scale(1, bounds.Height / bounds.Width, MatrixOrder.Append);
            matrix.Translate(bounds.X, bounds.Y, MatrixOrder.Append);
            shape.Transform(matrix);

            return shape;
        }
    }
}
