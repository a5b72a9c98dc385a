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
			Rectangle screenBounds = RectangleToScreen(bounds);
			if (string.IsNullOrEmpty(text) || screenBounds.Width <= 0 || screenBounds.Height <= 0)
				return;
			using (Font zoomed = new Font(font.FontFamily, font.Size * zoom, font.Style, font.Unit))
			{
				if (format == null)
					Graphics.DrawString(text, zoomed, brush, screenBounds);
				else
					Graphics.DrawString(text, zoomed, brush, screenBounds, format);
			}
		}
	}
}
