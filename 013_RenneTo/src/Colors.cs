using System;
using System.Drawing;
using System.Globalization;

namespace RenneTo
{
	public class Colors
	{
		public static string GetHexColor (Color color)
		{
			// Opaque colours become "#RRGGBB"; others use rgba with alpha scaled to 0..1 and
			// rounded to three places, so alpha 128 becomes 0.502.
			if (color.A == 255)
				return "#" + string.Format ("{0:X2}", color.R) + string.Format ("{0:X2}", color.G) + string.Format ("{0:X2}", color.B);
			else
				return "rgba(" + color.R + "," + color.G + "," + color.B + "," + Math.Round(color.A / 255.0, 3).ToString (NumberFormatInfo.InvariantInfo) + ")";
		}
	}
}
