/*
 * Draws a list entry whose image is a preview of an item style, labelled with the given text or
 * else the style identifier's string form. When the identifier is an alias, a gray bent arrow is
 * also drawn in the image's lower-right corner.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using GarreTix.Controls.EnhancedList;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Dialogs.Styles;

public class StyleListItem : ImageListItem
{
	private StyleIdentifier identifier;
	private ItemStyle style;

	public StyleIdentifier Identifier
	{
		get
		{
			return identifier;
		}
		set
		{
			identifier = value;
		}
	}

	public ItemStyle Style
	{
		get
		{
			return style;
		}
		set
		{
			style = value;
		}
	}

	public StyleListItem(StyleIdentifier identifier, ItemStyle style, string text = null)
	{
		this.identifier = identifier;
		this.style = style;

		// A null text falls back to identifier.ToString(); an empty string is kept as given.
		if(text != null)
			Text = text;
		else
			Text = identifier.ToString();
	}

	protected override void DrawImage(Graphics g, Rectangle imageBounds)
	{
		StylePreviewRenderer renderer = new StylePreviewRenderer(g, Owner.DeviceDpi);
		renderer.Padding = 5;
		renderer.NamePreviewText = "Nm";
		renderer.TextPreviewText = "Tx";
		renderer.DrawStyle(style, imageBounds);

		if(identifier.IsAlias)
		{
			// The arrow square is a third of the smaller side, flush with the right and bottom
			// edges: for a 48x30 image, size = min(16, 10) = 10.
			int size = Math.Min(imageBounds.Width / 3, imageBounds.Height / 3);
			GraphicsPath arrow = ShapeLibrary.GetBentArrow(
				new RectangleF(imageBounds.Right - size, imageBounds.Bottom - size, size, size));
			g.FillPath(Brushes.DimGray, arrow);
		}
	}
}
