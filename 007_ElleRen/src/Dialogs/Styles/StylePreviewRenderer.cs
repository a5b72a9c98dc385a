/*
 * Paints a preview of an ItemStyle into a rectangle on a given Graphics. An optional checkerboard
 * comes first; then, inset by Padding on every side, a rounded shape gets the style's shadow,
 * background and border. Two sample strings follow in the name and text styles, on the upper and
 * lower halves. Drawing goes through DiagramDrawer at the configured DPI, and GetThumbnail renders
 * the same preview into a new bitmap with no padding.
 */
using System;
using System.Linq;
using ElleRen.Core.DiagramRendering;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Styles;

public class StylePreviewRenderer
{
	private Graphics graphics;

	public string NamePreviewText
	{
		get
		{
			return namePreviewText;
		}
		set
		{
			namePreviewText = value;
		}
	}

	public string TextPreviewText
	{
		get
		{
			return textPreviewText;
		}
		set
		{
			textPreviewText = value;
		}
	}

	public int Dpi
	{
		get;
		set;
	}

	public int Padding
	{
		get;
		set;
	}

	public bool DrawChessboardBackground
	{
		get;
		set;
	}

	private string namePreviewText = "Name Style";

	private string textPreviewText = "Text Style";

	/// <summary>
	/// Padding defaults to 25 per side; StyleListItem lowers it to 5 and GetThumbnail to 0 for
	/// small images.
	/// </summary>
	public StylePreviewRenderer(Graphics graphics, int dpi)
	{
		Padding = 25;
		this.graphics = graphics;
		Dpi = dpi;
	}

	public void DrawStyle(ItemStyle style, Rectangle bounds)
	{
		graphics.SmoothingMode = SmoothingMode.AntiAlias;

		if(DrawChessboardBackground)
			DrawBackground(graphics, bounds);

		// A null style leaves only the optional checkerboard.
		if(style != null)
		{
			using(DiagramDrawer drawer = new DiagramDrawer(graphics, false, Dpi))
			{
				// E.g. bounds 100x60 at (0,0) with Padding 5 give a 90x50 rectangle at (5,5),
				// split into two 90x25 halves below.
				Rectangle drawingBounds =
					new Rectangle(Padding + bounds.X, Padding + bounds.Y, bounds.Width - 2 * Padding, bounds.Height - 2 * Padding);
				GraphicsPath path =
					DrawingUtils.GetRoundRectPath(drawingBounds, Math.Max(0, 4 + style.RoundingModifier));
				drawer.DrawPathShadow(style, path, drawingBounds);
				drawer.DrawPathBackground(style, path, drawingBounds);
				drawer.DrawPathBorder(style, path, drawingBounds);

				Rectangle nameBounds =
					 new Rectangle(drawingBounds.X, drawingBounds.Y, drawingBounds.Width, drawingBounds.Height / 2);
				Rectangle textBounds =
					 new Rectangle(drawingBounds.X, drawingBounds.Y + drawingBounds.Height / 2, drawingBounds.Width,
						 drawingBounds.Height / 2);

				drawer.DrawString(namePreviewText, style.NameStyle, nameBounds);
				drawer.DrawString(textPreviewText, style.TextStyle, textBounds);
			}
		}
	}

	private void DrawBackground(Graphics g, Rectangle bounds)
	{
		int size = 10;

		using SolidBrush brush = new SolidBrush(Color.FromArgb(190, 190, 190));
		// The <= bounds add one more row and column to cover any partial remainder. Only cells
		// whose row plus column is even are filled.
		for(int i = 0; i <= bounds.Height / size; i++)
		{
			for(int j = 0; j <= bounds.Width / size; j++)
			{
				if((j + i) % 2 == 0)
					g.FillRectangle(brush, new Rectangle(
						bounds.X + j * size, bounds.Y + i * size, size, size));
			}
		}
	}

	/// <summary>
	/// The caller owns the returned bitmap; only the Graphics is disposed here.
	/// </summary>
	public static Bitmap GetThumbnail(ItemStyle style, Size size, int dpi)
	{
		Bitmap bitmap = new Bitmap(size.Width, size.Height);
		using(Graphics graphics = Graphics.FromImage(bitmap))
		{
			StylePreviewRenderer renderer = new StylePreviewRenderer(graphics, dpi);
			renderer.Padding = 0;
			renderer.DrawStyle(style, new Rectangle(0, 0, size.Width, size.Height));

			return bitmap;
		}
	}
}
