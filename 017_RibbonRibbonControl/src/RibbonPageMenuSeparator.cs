/*
 * A menu separator that takes a fixed height of one pixel plus padding and draws a faint
 * horizontal line through its middle, ignoring hover and selection.
 */
namespace Ribbon.RibbonControl
{
	using System.Drawing;


	public class RibbonPageMenuSeparator : RibbonPageMenuItem
	{
		public RibbonPageMenuSeparator(RibbonPageMenu owner)
			: base(owner)
		{
		}

		public override void Draw(Graphics g, bool isHover, bool isSelected)
		{
			var y = Bounds.Y + Bounds.Height / 2;
			g.DrawLine(new Pen(Color.FromArgb(50, Color.Black)),
				Bounds.X + 5, y, Bounds.Right - 5, y);
		}

		internal override int CalculateLayout(Graphics g, int y, bool reserveImageSpace)
		{
			// It never measures text, so a separator's height depends only on ItemPadding.
			Bounds = new Rectangle(0, y, Owner.Width, 1 + Owner.ItemPadding * 2);
			TextBounds = Bounds;
			return Bounds.Height + Owner.ItemOffset;
		}
	}
}
