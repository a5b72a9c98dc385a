/*
 * Abstract base for tab painting. Subclasses supply the three Render methods that paint a tab's
 * shape in its normal, hover or active state. The internal Draw methods call them and then
 * DrawTabContent, which adds the thumbnail and the title. All state comes from the parent
 * TabSwitch (indices, scroll offset, title height, close settings), and four images are loaded in
 * the constructor. The bounds helpers put the close button at the tab's right end and the title
 * between the tab's left edge and that button. The base also provides a default background, an
 * empty inactive overlay and the add-button plus.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
namespace ElleRen.Controls.TabSwitch.Rendering {
    public abstract class TabRenderer {
        TabSwitch parent;

        #region Members
        /// <summary>
        /// activeCloseImage also fixes the size and position used by GetCloseBounds, so it must be
        /// loaded before any bounds are computed.
        /// </summary>
        protected Image addButtonImage;
        protected Image activeCloseImage;
        protected Image inactiveCloseImage;
        protected Image hoverCloseImage;
        #endregion

        #region Abstract Methods
        protected abstract void RenderNormalTab(Graphics g, TabButton tab, Rectangle tabBounds);
        protected abstract void RenderHoverTab(Graphics g, TabButton tab, Rectangle tabBounds);
        protected abstract void RenderActiveTab(Graphics g, TabButton tab, Rectangle tabBounds);
        #endregion

        #region Public Properties
        public TabSwitch Parent {
            get { return parent; }
        }
        #endregion


        #region Constructors
        public TabRenderer(TabSwitch parent) {
            this.parent = parent;

            // LoadImages is virtual and is called here, so an override runs before the derived
            // constructor's body and cannot rely on fields that body sets.
            LoadImages();
        }

        #endregion

        #region Public Methods
        public virtual void LoadImages() {
            this.addButtonImage = Properties.Resources.add;
            this.activeCloseImage = Properties.Resources.Close;
            this.hoverCloseImage = Properties.Resources.CloseHover;
            this.inactiveCloseImage = Properties.Resources.CloseInactive;
        }
        protected virtual void DrawTabContent(Graphics g, Font font, Color titleColor, bool titleShadow, TabButton tab, Rectangle tabBounds) {
            Rectangle closeBounds = GetCloseBounds(tabBounds);
            Rectangle titleBounds = GetTitleBounds(tabBounds, closeBounds);

            // A thumbnail is drawn only when the tab has one, is wider than 20 px and the parent
            // is in thumbnail mode.
            if (tab.Thumbnail != null && tabBounds.Width > 20 && parent.IsInThumbnailMode()) {
                // The thumbnail sits below the title band with a 5 px margin on the sides and
                // bottom: a 120x80 tab with TitleHeight 20 gives (X+5, Y+20) at 110x55.
                Rectangle thumbBounds = new Rectangle(tabBounds.X + 5, tabBounds.Y + parent.TitleHeight, tabBounds.Width - 10, tabBounds.Height - parent.TitleHeight - 5);
                if (tab.MaintainImageRatio) {
                    DrawingUtils.DrawRatioImage(g, tab.Thumbnail, thumbBounds, false);
                }
                else {
                    g.DrawImage(tab.Thumbnail, thumbBounds);
                }
            }

            
            // The title is drawn last so it sits above the thumbnail.
            DrawTabTitle(g, font, titleColor, titleShadow, tab, titleBounds);
        }
        public virtual void DrawTabTitle(Graphics g, Font font, Color titleColor, bool titleShadow, TabButton tab, Rectangle titleBounds) {
            

            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Near;
            format.Trimming = StringTrimming.EllipsisCharacter;
            format.FormatFlags = StringFormatFlags.NoWrap;
            if (titleShadow) {
                // The shadow is drawn first, in black and offset by 1, so the colored text lands
                // on top of it.
                g.DrawString(tab.Text, font, new SolidBrush(Color.Black), DrawingUtils.OffsetRectangle(titleBounds, 1), format);
            }
            g.DrawString(tab.Text, font, new SolidBrush(titleColor), titleBounds, format);
        }

        internal void DrawNormalTab(Graphics g, TabButton tab, Rectangle tabBounds) {
            RenderNormalTab(g, tab, tabBounds);
            // Normal and hover tabs use black text, while the active tab uses the style's
            // highlight text color.
            DrawTabContent(g, this.Parent.Font, Color.Black, false, tab, tabBounds);
        }

        internal void DrawHoverTab(Graphics g, TabButton tab, Rectangle tabBounds) {
            RenderHoverTab(g, tab, tabBounds);
            DrawTabContent(g, this.parent.Font, Color.Black, false, tab, tabBounds);
        }
        internal void DrawActiveTab(Graphics g) {
            // Skips drawing when no valid tab is active, for example an index of -1.
            if (Parent.ActiveTabIndex >= 0 && Parent.ActiveTabIndex < Parent.Tabs.Count) {
                Rectangle clientRect = new Rectangle(0, 0, Parent.Width, Parent.Height);
                TabButton tab = Parent.Tabs[Parent.ActiveTabIndex];
                Rectangle tabBounds = tab.Bounds;
                // Tab bounds are unscrolled, so the horizontal scroll offset is added before the
                // visibility test and drawing.
                tabBounds.Offset(Parent.ScrollPositionX, 0);
                if (clientRect.IntersectsWith(tabBounds)) {
                    RenderActiveTab(g, tab, tabBounds);
                    DrawTabContent(g, this.Parent.Font, ApplicationRenderer.BasicStyle.HighlightTabForeColor, false, tab, tabBounds);
                }
            }
        }
        #region Bounds Methods
        internal virtual Rectangle GetCloseBounds(Rectangle tabBounds) {
            // The close button is placed 4 px in from the tab's right edge and centered in the
            // title band from the control's top: right edge 200, a 16x16 image and TitleHeight 24
            // give (180, 4, 16, 16).
            return new Rectangle(tabBounds.Right - 4 - activeCloseImage.Width, (Parent.TitleHeight - activeCloseImage.Height) / 2, activeCloseImage.Width, activeCloseImage.Height);
        }
        /// <summary>
        /// The title starts 2 px inside the tab and ends 1 px before the close button: left 100 and
        /// close.Left 180 give x 102, width 77. Its height is the title band in thumbnail mode and
        /// the full tab height otherwise.
        /// </summary>
        internal virtual Rectangle GetTitleBounds(Rectangle tabBounds, Rectangle closeBounds) {
            if (this.Parent.IsInThumbnailMode()) {
                return new Rectangle(tabBounds.Left + 2, tabBounds.Top, closeBounds.Left - tabBounds.Left - 3, this.Parent.TitleHeight);
            }
            return new Rectangle(tabBounds.Left + 2, tabBounds.Top, closeBounds.Left - tabBounds.Left - 3, tabBounds.Height);
        }
        #endregion
        internal virtual void DrawBackground(Graphics g, Rectangle bounds) {
            // Both gradient ends are the same gray, so the fill is solid, and a 6 px strip along
            // the bottom shades from 160 down to 100.
            g.FillRectangle(new LinearGradientBrush(bounds, Color.FromArgb(180, 180, 180), Color.FromArgb(180, 180, 180), System.Drawing.Drawing2D.LinearGradientMode.Vertical), bounds);
            RectangleF paddingRect = new RectangleF(bounds.X, bounds.Bottom - 6, bounds.Width, 6);
            g.FillRectangle(new LinearGradientBrush(paddingRect, Color.FromArgb(160, 160, 160), Color.FromArgb(100, 100, 100), System.Drawing.Drawing2D.LinearGradientMode.Vertical), paddingRect);
        }


        /// <summary>
        /// Does nothing by default; DefaultTabRenderer overrides it.
        /// </summary>
        internal virtual void DrawInactiveTabOverlay(Graphics g, Rectangle rect) {

        }
        #region Draw methods
        internal void DrawAddButton(Graphics g, Rectangle addButtonBounds, bool isHover) {
            // The plus is fitted as 16x16 inside the button bounds after they are inset by
            // InflateRectangle with -10, then filled and outlined with highlight colors.
            PointF[] points = ShapeLibrary.GetPlusPoints(DrawingUtils.GetBoundsWithinBounds(new Size(16, 16), DrawingUtils.InflateRectangle(addButtonBounds, -10), true));
            g.FillPolygon(new SolidBrush(ApplicationRenderer.BasicStyle.HighlightTabColor1), points);
            g.DrawPolygon(new Pen(ApplicationRenderer.BasicStyle.HighlightTabBorderColor), points);
            if (isHover) {
                // On hover, translucent white (alpha 80) lightens the plus.
                g.FillPolygon(new SolidBrush(Color.FromArgb(80, Color.White)), points);

            }

        }
        internal Rectangle GetTitleBounds(TabButton tab) {
            // Uses the tab's unscrolled bounds, unlike DrawActiveTab.
            return GetTitleBounds(tab.Bounds, GetCloseBounds(tab.Bounds));
        }
        #endregion
        #endregion
    }
}
