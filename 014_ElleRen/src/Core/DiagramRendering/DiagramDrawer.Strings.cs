using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramRendering
{
	/// <summary>
	/// Text in diagram coordinates: the bounds go to the screen and the font grows with the zoom.
	/// </summary>
	public partial class DiagramDrawer
	{
		public void DrawString(string text, TextStyle style, RectangleF bounds)
		{
			DrawString(text, style, bounds, null);
		}

		public void DrawString(string text, TextStyle style, RectangleF bounds, StringFormat format)
		{
			DrawString(text, style.Font, style.Brush, bounds, format);
		}

		public void DrawString(string text, Font font, Brush brush, RectangleF bounds)
		{
			DrawString(text, font, brush, bounds, null);
		}

		public void DrawString(string text, Font font, Brush brush, RectangleF bounds, StringFormat format)
		{
			DrawString(text, font, brush, bounds, true, format);
		}

		/// <summary>
		/// zoomFont false keeps the font at its own size whatever the zoom (the labels of the
		/// people working on an element, say); the bounds still follow the zoom.
		/// </summary>
		public void DrawString(string text, Font font, Brush brush, RectangleF bounds, bool zoomFont, StringFormat format)
		{
			Rectangle screenBounds = RectangleToScreen(bounds);
			if (string.IsNullOrEmpty(text) || screenBounds.Width <= 0 || screenBounds.Height <= 0)
				return;
			using (Font drawn = new Font(font.FontFamily, zoomFont ? font.Size * zoom : font.Size, font.Style, font.Unit))
			{
				if (format == null)
					Graphics.DrawString(text, drawn, brush, screenBounds);
				else
					Graphics.DrawString(text, drawn, brush, screenBounds, format);
			}
		}
	}
}
