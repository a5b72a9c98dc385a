using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramRendering
{
	/// <summary>
	/// Text in a text style with the font scaled or kept at its own size, as the circuit symbols'
	/// letters and the mock-up keyboard's keys are written.
	/// </summary>
	public partial class DiagramDrawer
	{
		/// <summary>zoomFont false keeps the style's font at its own size whatever the zoom.</summary>
		public void DrawString(string text, TextStyle style, RectangleF bounds, bool zoomFont)
		{
			DrawString(text, style.Font, style.Brush, bounds, zoomFont, null);
		}

		/// <summary>The style's font grows by fontScale (1 keeps it) before the zoom.</summary>
		public void DrawString(string text, TextStyle style, RectangleF bounds, StringFormat format, float fontScale)
		{
			if (fontScale == 1f)
			{
				DrawString(text, style, bounds, format);
				return;
			}
			using (Font scaled = new Font(style.Font.FontFamily, style.Font.Size * fontScale, style.Font.Style, style.Font.Unit))
				DrawString(text, scaled, style.Brush, bounds, format);
		}
	}
}
