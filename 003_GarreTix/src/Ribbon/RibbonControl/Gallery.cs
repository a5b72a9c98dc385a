/*
 * Contracts for ribbon gallery parts: components that hit-test, click and draw within Bounds, and
 * items offering text, image, tag and an OwnerDraw returning bool.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace GarreTix.Ribbon.RibbonControl
{
	public interface IRibbonGalleryComponent : IRibbonHitControl
	{
		Rectangle Bounds { get; set; }
		bool IsSelectable { get; set; }
		void Draw(PaintEventArgs e, Font font, RibbonBar ribbon);
	}

	public interface IRibbonGalleryItem
	{
		String Text { get; }
		Image Image { get; }
		object Tag { get; }
		bool OwnerDraw(Graphics g, Font font, Rectangle bounds);
	}
}
