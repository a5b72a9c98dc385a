/*
 * Describes a rectangle after a rotation or a general affine transform by precomputing its four
 * transformed corners, its four edge midpoints and its center. Both constructors end in Calculate,
 * which fills these points once; nothing recomputes them later. The matrix is kept so that
 * FromMiddle can transform offsets with it. Point queries work on the stored corners: containment
 * through a convex-polygon test, relative positions through bilinear interpolation, and outline
 * bounds from minimum and maximum coordinates.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;

namespace GarreTix.Common.Geometry
{
	public class RotatedRectangle
	{
		private RectangleF baseRectangle;
		private Matrix transformationMatrix;
		private float angle;

		private PointF rotationCenter;
		private PointF leftTop;
		private PointF rightTop;
		private PointF leftBottom;
		private PointF rightBottom;
		
		private PointF leftMiddle;
		private PointF rightMiddle;
		private PointF topMiddle;
		private PointF bottomMiddle;

		private PointF middle;

		public RectangleF BaseRectangle => baseRectangle;
		public Matrix TransformationMatrix => transformationMatrix;
		public float Angle => angle;
		public PointF RotationCenter => rotationCenter;
		public PointF LeftTop => leftTop;
		public PointF RightTop => rightTop;
		public PointF LeftBottom => leftBottom;
		public PointF RightBottom => rightBottom;
		public PointF LeftMiddle => leftMiddle;
		public PointF RightMiddle => rightMiddle;
		public PointF TopMiddle => topMiddle;
		public PointF BottomMiddle => bottomMiddle;
		public PointF Middle => middle;
		public PointF MiddleLeft => leftMiddle;
		public PointF MiddleRight => rightMiddle;
		public PointF MiddleTop => topMiddle;
		public PointF MiddleBottom => bottomMiddle;

		/// <summary>
		/// Creates a rotated rectangle
		/// </summary>
		/// <param name="baseRectangle">base rectangle, i.e. "unrotated" version</param>
		/// <param name="angle">rotation angle</param>
		/// <param name="rotationCenter">rotation center</param>
		public RotatedRectangle(RectangleF baseRectangle, float angle, PointF rotationCenter)
		{
			this.baseRectangle = baseRectangle;
			this.angle = angle;
			this.rotationCenter = rotationCenter;
			transformationMatrix = new Matrix();
			// RotateAt rotates by angle degrees about rotationCenter, so the corners turn around
			// that point rather than around the rectangle's own center.
			transformationMatrix.RotateAt(angle, rotationCenter);
			Calculate();
		}

		/// <summary>
		/// Creates a rotated rectangle, where the transform is given as a matrix
		/// </summary>
		/// <param name="baseRectangle">base rectangle, i.e. "unrotated" version</param>
		/// <param name="transformationMatrix">transformation matrix</param>
		public RotatedRectangle(RectangleF baseRectangle, Matrix transformationMatrix)
		{
			this.baseRectangle = baseRectangle;
			
			// Recovers the angle in degrees from the first two matrix elements; a 90 degree
			// rotation has elements 0 and 1, and atan2(1, 0) gives 90.
			float[] matrixValues = transformationMatrix.Elements;
			angle = (float)(Math.Atan2(matrixValues[1], matrixValues[0]) * 180 / Math.PI);
			// The caller's Matrix object is stored by reference, so changing it later alters
			// FromMiddle but not the corners already computed.
			this.transformationMatrix = transformationMatrix;
			Calculate();
		}

		private void Calculate()
		{
			if (transformationMatrix == null)
			{
				PointF middle = DrawingUtils.OffsetPoint(DrawingUtils.GetCenterOfRectangle(baseRectangle), rotationCenter);

				leftTop = Utils.MathUtils.RotatePoint(middle, new PointF(baseRectangle.Left, baseRectangle.Top), angle);
				rightTop = Utils.MathUtils.RotatePoint(middle, new PointF(baseRectangle.Right, baseRectangle.Top), angle);
				leftBottom = Utils.MathUtils.RotatePoint(middle, new PointF(baseRectangle.Left, baseRectangle.Bottom), angle);
				rightBottom = Utils.MathUtils.RotatePoint(middle, new PointF(baseRectangle.Right, baseRectangle.Bottom), angle);
				
				leftMiddle = new PointF((leftTop.X + leftBottom.X) / 2, (leftTop.Y + leftBottom.Y) / 2);
				rightMiddle = new PointF((rightTop.X + rightBottom.X) / 2, (rightTop.Y + rightBottom.Y) / 2);
				topMiddle = new PointF((leftTop.X + rightTop.X) / 2, (leftTop.Y + rightTop.Y) / 2);
				bottomMiddle = new PointF((leftBottom.X + rightBottom.X) / 2, (leftBottom.Y + rightBottom.Y) / 2);
				
				this.middle = new PointF((leftMiddle.X + rightMiddle.X) / 2, (leftMiddle.Y + rightMiddle.Y) / 2);
			}
			else
			{
				// Corners are listed left-top, right-top, left-bottom, right-bottom and
				// transformed in place; each midpoint averages two corners, and middle averages
				// the left and right midpoints.
				PointF[] points = new PointF[] {
					new PointF(baseRectangle.Left, baseRectangle.Top),
					new PointF(baseRectangle.Right, baseRectangle.Top),
					new PointF(baseRectangle.Left, baseRectangle.Bottom),
					new PointF(baseRectangle.Right, baseRectangle.Bottom)
				};

				transformationMatrix.TransformPoints(points);

				leftTop = points[0];
				rightTop = points[1];
				leftBottom = points[2];
				rightBottom = points[3];
				
				leftMiddle = new PointF((leftTop.X + leftBottom.X) / 2, (leftTop.Y + leftBottom.Y) / 2);
				rightMiddle = new PointF((rightTop.X + rightBottom.X) / 2, (rightTop.Y + rightBottom.Y) / 2);
				topMiddle = new PointF((leftTop.X + rightTop.X) / 2, (leftTop.Y + rightTop.Y) / 2);
				bottomMiddle = new PointF((leftBottom.X + rightBottom.X) / 2, (leftBottom.Y + rightBottom.Y) / 2);
				
				this.middle = new PointF((leftMiddle.X + rightMiddle.X) / 2, (leftMiddle.Y + rightMiddle.Y) / 2);
			}
		}

		public bool Contains(PointF point)
		{
			
			// Passes the corners in outline order, unlike their storage order, so the polygon's
			// edges do not cross.
			return DrawingUtils.IsInsideConvexPolygon(point, new PointF[] { LeftTop, RightTop, RightBottom, LeftBottom });
		}

		/// <summary>
		/// The offset goes through the whole matrix, including any translation it holds, before it
		/// is added to the center.
		/// </summary>
		public PointF FromMiddle(PointF offset)
		{
			PointF[] offsetPoints = new PointF[] { offset };
			transformationMatrix.TransformPoints(offsetPoints);
			return new PointF(middle.X + offsetPoints[0].X, middle.Y + offsetPoints[0].Y);
		}

		/// <summary>
		/// x and y run from -0.5 to 0.5 across the width and the height. Each is shifted to 0..1,
		/// used to interpolate along the top and bottom edges, and then used between those two
		/// points. So (0, 0) gives the center and (-0.5, -0.5) gives LeftTop.
		/// </summary>
		public PointF RelativeFromMiddle(float x, float y)
		{
			PointF topMiddle = Interpolate(LeftTop, RightTop, x + 0.5f);
			PointF bottomMiddle = Interpolate(LeftBottom, RightBottom, x + 0.5f);
			PointF result = Interpolate(topMiddle, bottomMiddle, y + 0.5f);
			return result;
		}

		private PointF Interpolate(PointF a, PointF b, float t)
		{
			return new PointF(a.X * (1 - t) + b.X * t, a.Y * (1 - t) + b.Y * t);
		}

		/// <summary>
		/// Takes the minimum and maximum over all nine stored points; the variables named width and
		/// height hold the maximum X and Y until the final subtraction. An unrotated (0, 0, 10, 5)
		/// rectangle gives (0, 0, 10, 5).
		/// </summary>
		public RectangleF GetOutlineBounds()
		{
			float x = Math.Min(Math.Min(Math.Min(Math.Min(Math.Min(Math.Min(Math.Min(Math.Min(leftTop.X, rightTop.X), leftBottom.X), rightBottom.X), leftMiddle.X), rightMiddle.X), topMiddle.X), bottomMiddle.X), middle.X);
			float y = Math.Min(Math.Min(Math.Min(Math.Min(Math.Min(Math.Min(Math.Min(Math.Min(leftTop.Y, rightTop.Y), leftBottom.Y), rightBottom.Y), leftMiddle.Y), rightMiddle.Y), topMiddle.Y), bottomMiddle.Y), middle.Y);
			float width = Math.Max(Math.Max(Math.Max(Math.Max(Math.Max(Math.Max(Math.Max(Math.Max(leftTop.X, rightTop.X), leftBottom.X), rightBottom.X), leftMiddle.X), rightMiddle.X), topMiddle.X), bottomMiddle.X), middle.X);
			float height = Math.Max(Math.Max(Math.Max(Math.Max(Math.Max(Math.Max(Math.Max(Math.Max(leftTop.Y, rightTop.Y), leftBottom.Y), rightBottom.Y), leftMiddle.Y), rightMiddle.Y), topMiddle.Y), bottomMiddle.Y), middle.Y);
			return new RectangleF(x, y, width - x, height - y);
		}
	}
}
