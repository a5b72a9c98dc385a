/*
 * Text brush that paints a two-colour linear gradient in one of four directions. GetBrush builds a
 * LinearGradientBrush for given bounds and reuses it while the bounds stay the same; SaveToXml and
 * LoadFromXml round-trip the colours as hex strings and the direction as its enum name.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Linq;

using ElleRen.Core.ProjectXml;
using ElleRen.Core.Utils;

namespace ElleRen.Core.TextRendering
{
	[Serializable]
	public class LinearGradientTextBrush : TextBrush, IDisposable
	{
		private RectangleF cachedBounds;
		private Color color1;
		private Color color2;
		private LinearGradientMode mode;

		public Color Color1
		{
			get { return color1; }
			set { color1 = value; }
		}

		public Color Color2
		{
			get { return color2; }
			set { color2 = value; }
		}

		public LinearGradientMode Mode
		{
			get { return mode; }
			set { mode = value; }
		}

		public LinearGradientTextBrush(Color color1, Color color2, LinearGradientMode mode)
		{
			this.color1 = color1;
			this.color2 = color2;
			this.mode = mode;
		}

		/// <summary>
		/// Reuses the cached brush only when the bounds match exactly, since the gradient is laid
		/// out across those bounds; any other rectangle builds a new brush and becomes the new
		/// cache key.
		/// </summary>
		public override Brush GetBrush(RectangleF bounds)
		{
			if (cachedBrush != null && cachedBounds == bounds)
				return cachedBrush;

			cachedBounds = bounds;
			cachedBrush = new LinearGradientBrush(bounds, color1, color2, mode);

			return cachedBrush;
		}

		/// <summary>
		/// Compares only the two colours and the mode, matching GetHashCode; the cached brush and
		/// bounds play no part.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (!(obj is LinearGradientTextBrush))
				return false;

			LinearGradientTextBrush b = (LinearGradientTextBrush)obj;

			if (b.color1 != color1)
				return false;

			if (b.color2 != color2)
				return false;

			if (b.mode != mode)
				return false;

			return true;
		}

		public override void SaveToXml(XmlTextWriter writer)
		{
			writer.WriteStartElement("linear-gradient-brush");
			writer.WriteAttributeString("color1", color1.GetColorHexString());
			writer.WriteAttributeString("color2", color2.GetColorHexString());
			writer.WriteAttributeString("mode", ModeToString(mode));
			writer.WriteEndElement();
		}

		/// <summary>
		/// Values outside the four named modes are written as an empty string.
		/// </summary>
		private string ModeToString(LinearGradientMode mode)
		{
			switch (mode)
			{
				case LinearGradientMode.Vertical:
					return "Vertical";
				case LinearGradientMode.Horizontal:
					return "Horizontal";
				case LinearGradientMode.BackwardDiagonal:
					return "BackwardDiagonal";
				case LinearGradientMode.ForwardDiagonal:
					return "ForwardDiagonal";
			}

			return "";
		}

		private static LinearGradientMode ModeFromString(string mode)
		{
			switch (mode)
			{
				case "Vertical":
					return LinearGradientMode.Vertical;
				case "Horizontal":
					return LinearGradientMode.Horizontal;
				case "BackwardDiagonal":
					return LinearGradientMode.BackwardDiagonal;
				case "ForwardDiagonal":
					return LinearGradientMode.ForwardDiagonal;
			}

			// Empty, missing or unknown names fall back to Vertical, so an empty mode written by
			// ModeToString loads as Vertical.
			return LinearGradientMode.Vertical;
		}

		public static LinearGradientTextBrush LoadFromXml(XElement xElement)
		{
			if (xElement == null)
				return null;

			Color color1 = XmlUtils.GetValue(xElement.Attribute("color1")).HexToColor();
			Color color2 = XmlUtils.GetValue(xElement.Attribute("color2")).HexToColor();

			LinearGradientMode mode = ModeFromString(XmlUtils.GetValue(xElement.Attribute("mode")));

			return new LinearGradientTextBrush(color1, color2, mode);
		}

		/// <summary>
		/// Reports the first gradient colour whenever a single colour is asked for.
		/// </summary>
		public override Color GetColor()
		{
			return color1;
		}

		public override int GetHashCode()
		{
			return color1.GetHashCode() + (color2.GetHashCode() * 2) + (mode.GetHashCode() * 3);
		}
	}
}
