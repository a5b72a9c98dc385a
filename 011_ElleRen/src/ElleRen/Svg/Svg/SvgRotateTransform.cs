/*
 * Rotation by Angle degrees. Transform prepends a translation by the negated centre and then the
 * rotation onto the given matrix.
 */
using System.Drawing.Drawing2D;

namespace ElleRen.Svg.Svg
{
	public class SvgRotateTransform : SvgTransformation
	{
		#region Public Properties

		public double Angle { get; set; }
		public double Cx { get; set; }
		public double Cy { get; set; }
		#endregion


		public override void Transform(Matrix matrix)
		{
			matrix.Translate((float)-Cx, (float)-Cy);
			matrix.Rotate((float)Angle);
		}
	}
}
