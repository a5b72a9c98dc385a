/*
 * A scale step that prepends a scale by Sx and Sy to the matrix it is given.
 */
using System.Drawing.Drawing2D;


namespace ElleRen.Svg.Svg
{
	public class SvgScaleTransform : SvgTransformation
	{
		#region Public Properties

		public double Sx { get; set; }
		public double Sy { get; set; }
		#endregion


		public override void Transform(Matrix matrix)
		{
			matrix.Scale((float)Sx, (float)Sy);
		}
	}
}
