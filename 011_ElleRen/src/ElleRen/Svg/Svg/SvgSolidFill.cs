/*
 * A single-colour fill, which SvgFill.GetFill returns for any definition that is neither none nor
 * a url reference.
 */
using System.Drawing;


namespace ElleRen.Svg.Svg
{
	public class SvgSolidFill : SvgFill
	{
		#region Private Variables
		
		private Color color;
		#endregion

		#region Public Properties

		public Color Color
		{
			get
			{
				return color;
			}
			set
			{
				color = value;
			}
		}

		#endregion

		public SvgSolidFill()
		{
		}

		public SvgSolidFill(Color color)
		{
			this.color = color;
		}
	}
}
