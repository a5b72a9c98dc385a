/*
 * A translation by Tx and Ty that Transform prepends to the given GDI+ matrix.
 */
using System.Drawing.Drawing2D;


namespace ElleRen.Svg.Svg
{
	public class SvgTranslateTransform : SvgTransformation
	{
		#region Public Properties

		public double Tx { get; set; }
		public double Ty { get; set; }
		#endregion


		public override void Transform(Matrix matrix)
		{
			matrix.Translate((float)Tx, (float)Ty);
		}
	}
}
