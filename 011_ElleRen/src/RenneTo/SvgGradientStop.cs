/*
 * Holds one gradient color stop, a position along the gradient plus a color with alpha, and builds
 * it from an SVG stop element. FromXElement reads offset, the stop-color hex value and an optional
 * stop-opacity; SvgWriter later splits the alpha back out into stop-opacity.
 */
using GarreTix.Common.Drawing;
using GarreTix.Common.Utils;
using System.Drawing;
using System.Xml.Linq;

namespace RenneTo
{
	public class SvgGradientStop
	{
		private double offset;

		public double Offset
		{
			get { return offset; }
			set { offset = value; }
		}

		private Color color;

		public Color Color
		{
			get { return color; }
			set { color = value; }
		}

		public SvgGradientStop(double offset, Color color)
		{
			this.offset = offset;
			this.color = color;
		}

		public override bool Equals(object obj)
		{
			if (obj is SvgGradientStop g == false)
				return false;
			if (g.color != color)
				return false;
			if (g.offset != offset)
				return false;
			return true;
		}

		public override int GetHashCode()
		{
			return 0
				+ offset.GetHashCode()
				+ color.GetHashCode();
		}

		public static SvgGradientStop FromXElement(RenneTo.Svg.SvgFile file, XElement xElement)
		{
			float offset = XmlUtils.GetFloatValue(
				xElement.Attribute("offset"), 0);

			Color color = DrawingUtils.HexToColor(
				XmlUtils.GetValue(
					xElement.Attribute("stop-color")));

			var fillOpacity = xElement.Attribute("stop-opacity");
			if (fillOpacity != null)
			{
				// stop-opacity 0.5 gives 127.5, truncated to alpha 127; results outside 0..255 are
				// clamped, and the RGB from stop-color is kept.
				color = Color.FromArgb(
					(int)System.Math.Min(
						System.Math.Max(
							0,
							XmlUtils.GetFloatValue(fillOpacity, 0)
							* 255),
						255),
					color);
			}

			return new SvgGradientStop(offset, color);
		}
	}
}
