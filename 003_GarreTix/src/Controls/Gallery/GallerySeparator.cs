/*
 * A gallery separator that draws a faint horizontal line through its vertical middle. Its layout
 * reserves only one pixel plus padding on each side.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GarreTix.Controls.Gallery;

public class GallerySeparator(GalleryControl owner) : GalleryItem(owner)
{
	public override void Draw(Graphics g, bool isHover, bool isSelected, bool isPressed)
	{
		var num = Bounds.Y + Bounds.Height / 2;
		g.DrawLine(new Pen(Color.FromArgb(50, Color.Black)), Bounds.X + 5, num, Bounds.Right - 5, num);
	}

	internal override int CalculateLayout(Graphics g, int x, int y, bool reserveImageSpace)
	{
		Bounds = new Rectangle(x, y, 1 + Owner.ItemPadding * 2, Owner.Height);
		// Text bounds simply mirror Bounds, because a separator has no caption.
		TextBounds = Bounds;
		return Bounds.Width + Owner.ItemOffset;
	}
}
