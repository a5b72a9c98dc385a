/*
 * Draws tabs as flat buttons: each state fills an inset rectangle (light gray when normal, white
 * on hover, DodgerBlue when active) and, where closing is allowed, draws one of the base class
 * close images. Titles are centered and are white on the active tab and black on the others, so
 * the passed titleColor and titleShadow are not used. DrawBackground is empty, so nothing is
 * painted behind the tabs.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
namespace ElleRen.Controls.TabSwitch.Rendering {
    public class ButtonTabRenderer : TabRenderer {

        public ButtonTabRenderer(TabSwitch parent)
            : base(parent) {
        }
        public override void DrawTabTitle(Graphics g, Font font, Color titleColor, bool titleShadow, TabButton tab, Rectangle titleBounds) {
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Center;
            format.Trimming = StringTrimming.EllipsisCharacter;
            format.FormatFlags = StringFormatFlags.NoWrap;
            // Picks white text to contrast with the DodgerBlue fill of the active tab.
            if (tab == Parent.ActiveTab) {
                g.DrawString(tab.Text, font, Brushes.White, titleBounds,format);
            }
            else {
                g.DrawString(tab.Text, font, Brushes.Black, titleBounds, format);
            }
        }

        protected override void RenderNormalTab(Graphics g, TabButton tab, Rectangle tabBounds) {
            // The inset keeps the outline inside the tab: a 100x24 tab at (x, y) gives a rectangle
            // at (x+1, y+1) of 97x21, and its outline covers pixels up to x+98.
            Rectangle r = new Rectangle(tabBounds.X + 1, tabBounds.Y + 1, tabBounds.Width - 3, tabBounds.Height - 3);
            g.FillRectangle(Brushes.LightGray, r);
            g.DrawRectangle(Pens.Gray, r);
            if (Parent.AllowCloseTabs) {
                g.DrawImage(this.inactiveCloseImage, GetCloseBounds(tabBounds));
            }
        }
        protected override void RenderHoverTab(Graphics g, TabButton tab, Rectangle tabBounds)
        {
            Rectangle r = new Rectangle(tabBounds.X + 1, tabBounds.Y + 1, tabBounds.Width - 3, tabBounds.Height - 3);
            g.FillRectangle(Brushes.White, r);
            g.DrawRectangle(Pens.DarkGray, r);
            if (Parent.AllowCloseTabs)
            {
                // Hover only uses the hover image when the pointer is over the close area itself.
                if (Parent.CloseHover)
                {
                    g.DrawImage(hoverCloseImage, GetCloseBounds(tabBounds));
                }
                else
                {
                    g.DrawImage(this.activeCloseImage, GetCloseBounds(tabBounds));
                }
            }
        }

        protected override void RenderActiveTab(Graphics g, TabButton tab, Rectangle tabBounds)
        {
            Rectangle closeRect = GetCloseBounds(tabBounds);
            Rectangle r = new Rectangle(tabBounds.X + 1, tabBounds.Y + 1, tabBounds.Width - 3, tabBounds.Height - 3);
            g.FillRectangle(Brushes.DodgerBlue, r);
            g.DrawRectangle(Pens.DodgerBlue, r);
            if (Parent.AllowCloseTabs)
            {
                // The active tab is not always the hovered one, so the index check keeps the hover
                // image from showing when another tab's close area is hovered.
                if (Parent.ActiveTabIndex == Parent.HoverTabIndex && Parent.CloseHover)
                {
                    g.DrawImage(hoverCloseImage, closeRect);
                }
                else
                {
                    g.DrawImage(activeCloseImage, closeRect);
                }
            }
        }
        /// <summary>
        /// Left empty so no background is drawn behind the button tabs.
        /// </summary>
        internal override void DrawBackground(Graphics g, Rectangle bounds) {
        }

        


    }
}
