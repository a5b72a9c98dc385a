/*
 * Draws a menu separator as a faint horizontal line, sized as a full-width row one pixel tall plus
 * padding above and below.
 */
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Localization;

namespace GarreTix.Ribbon.RibbonControl
{
    public class RibbonPageMenuSeparator : RibbonPageMenuItem
    {
        public RibbonPageMenuSeparator(RibbonPageMenu owner)
            : base(owner)
        {
        }

        public override void Draw(Graphics g, bool isHover, bool isSelected)
        {
            // The line sits at the vertical middle of the row, inset 5 pixels from each side.
            int y = Bounds.Y + (Bounds.Height / 2);
            g.DrawLine(new Pen(Color.FromArgb(50, ((Control)Owner).ForeColor)), Bounds.X + 5, y, Bounds.Right - 5, y);
        }

        internal override int CalculateLayout(Graphics g, int y, bool reserveImageSpace)
        {
            // Height is 1 plus twice ItemPadding; padding 3 gives a 7-pixel row.
            Bounds = new Rectangle(0, y, ((Control)Owner).Width, 1 + (Owner.ItemPadding * 2));
            TextBounds = Bounds;
            // ItemOffset is added so the next item starts below the gap.
            return Bounds.Height + Owner.ItemOffset;
        }
    }
}
