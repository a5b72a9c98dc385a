/*
 * Wraps an SVG matrix transform, keeping both the six values as doubles and a GDI+ Matrix built
 * from them.
 */
using System.Drawing.Drawing2D;


namespace ElleRen.Svg.Svg
{
	public class SvgMatrix : SvgTransformation
	{
		private Matrix matrix;
		public Matrix Matrix
		{
			get
			{
				return matrix;
			}
		}

		public double M11 { get; private set; }
		public double M12 { get; private set; }
		public double M21 { get; private set; }
		public double M22 { get; private set; }
		public double DX { get; private set; }
		public double DY { get; private set; }

		public SvgMatrix()
		{
		}

		public SvgMatrix(double m11, double m12, double m21, double m22, double dx, double dy)
		{
			this.M11 = m11;
			this.M12 = m12;
			this.M21 = m21;
			this.M22 = m22;
			this.DX = dx;
			this.DY = dy;

			this.matrix = new Matrix((float)m11, (float)m12, (float)m21, (float)m22, (float)dx, (float)dy);
		}


		/// <summary>
		/// Builds this matrix followed by a scale and an offset: the x-output terms are multiplied
		/// by scaleX and the y-output terms by scaleY. The identity with scale 2 and offset 5 maps
		/// (1,1) to (7,7).
		/// </summary>
		public Matrix GetMatrix(float scaleX, float scaleY, float offsetX, float offsetY)
		{
			return new Matrix((float)(M11 * scaleX), (float)(M12 * scaleY),
				(float)(M21 * scaleX), (float)(M22 * scaleY), (float)(DX * scaleX + offsetX), (float)(DY * scaleY + offsetY));
		}

		public override void Transform(Matrix matrix)
		{
			matrix.Multiply(this.matrix);
		}
	}
}
