/*
 * Draws tabs as rounded shapes built by DrawingUtils.GetNewTabPath. Each tab is first given a 30
 * px horizontal gradient strip on its left, running from transparent to half-transparent gray.
 * Normal tabs get a light gray vertical gradient and no close cross. Hover tabs get the control
 * color lightened with translucent white, and active tabs get a thick highlight border under a
 * gradient fill from ApplicationRenderer.BasicStyle. Close crosses are polygons from ShapeLibrary
 * rather than the base class images: fully opaque while the close area is hovered, alpha 180
 * otherwise.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
namespace ElleRen.Controls.TabSwitch.Rendering {
    public class DefaultTabRenderer : TabRenderer {
        public DefaultTabRenderer(TabSwitch parent)
            : base(parent) {
        }

        #region Render Methods
        protected override void RenderNormalTab(Graphics g, TabButton tab, Rectangle tabBounds) {
            Rectangle r = new Rectangle(tabBounds.X, tab.Bounds.Y + 2, tabBounds.Width - 1, tabBounds.Height - 3);
            // The strip sits just left of the tab: r.X = 100 gives a strip from x 70 to 100 at the
            // tab's height.
            Rectangle tabOulineRect = new Rectangle(r.X - 30, r.Y, 30, r.Height);
            g.FillRectangle(new LinearGradientBrush(tabOulineRect, Color.Transparent, Color.FromArgb(128, Color.Gray), LinearGradientMode.Horizontal), tabOulineRect);
            GraphicsPath gp = DrawingUtils.GetNewTabPath(r, 0, 8);
            // Normal tabs have no close cross, even when closing is allowed.
            g.FillPath(new LinearGradientBrush(r, Color.FromArgb(220, 220, 220), Color.FromArgb(210, 210, 210), System.Drawing.Drawing2D.LinearGradientMode.Vertical), gp);

            g.DrawPath(SystemPens.ControlDark, gp);
        }


       

        protected override void RenderHoverTab(Graphics g, TabButton tab, Rectangle tabBounds) {
            Rectangle r = new Rectangle(tabBounds.X, tabBounds.Y + 2, tabBounds.Width, tabBounds.Height - 3);
            Rectangle tabOulineRect = new Rectangle(r.X - 30, r.Y, 30, r.Height);
            g.FillRectangle(new LinearGradientBrush(tabOulineRect, Color.Transparent, Color.FromArgb(128, Color.Gray), LinearGradientMode.Horizontal), tabOulineRect);
            GraphicsPath gp = DrawingUtils.GetNewTabPath(r, 0, 8);
            g.FillPath(SystemBrushes.Control, gp);
            // Translucent white (alpha 100) over the control color lightens the hovered tab.
            g.FillPath(new SolidBrush(Color.FromArgb(100, Color.White)), gp);

            g.DrawPath(SystemPens.ControlDark, gp);
            if (Parent.AllowCloseTabs) {
                PointF[] closePoints = ShapeLibrary.GetCloseCross(GetCloseBounds(tabBounds), 2);
                // The cross is opaque while the close area is hovered and softened to alpha 180
                // otherwise.
                if (Parent.CloseHover) {
                    g.FillPolygon(new SolidBrush(ApplicationRenderer.BasicStyle.ForeColor), closePoints);
                }
                else {
                    g.FillPolygon(new SolidBrush(Color.FromArgb(180, ApplicationRenderer.BasicStyle.ForeColor)), closePoints);
                }
            }
        }

        protected override void RenderActiveTab(Graphics g, TabButton tab, Rectangle tabBounds) {
            Rectangle closeRect = GetCloseBounds(tabBounds);
            Rectangle tabOulineRect = new Rectangle(tabBounds.X - 30, tabBounds.Y, 30, tabBounds.Height);
            g.FillRectangle(new LinearGradientBrush(tabOulineRect, Color.Transparent, Color.FromArgb(128, Color.Gray), LinearGradientMode.Horizontal), tabOulineRect);
            GraphicsPath gp = DrawingUtils.GetNewTabPath(tabBounds, 0, 8);
            // The 4 px border is stroked before the fill, so the fill covers the inner half of the
            // stroke and only the outer part stays visible.
            g.DrawPath(new Pen(ApplicationRenderer.BasicStyle.HighlightTabBorderColor, 4), gp);
            g.FillPath(new LinearGradientBrush(tabBounds, ApplicationRenderer.BasicStyle.HighlightTabColor1, ApplicationRenderer.BasicStyle.HighlightTabColor2, LinearGradientMode.Vertical), gp);
            if (Parent.AllowCloseTabs) {

                PointF[] closePoints = ShapeLibrary.GetCloseCross(closeRect, 2);
                // As in the other renderers, the hover look only applies when the active tab is
                // also the hovered one.
                if (Parent.ActiveTabIndex == Parent.HoverTabIndex && Parent.CloseHover) {
                    g.FillPolygon(new SolidBrush(ApplicationRenderer.BasicStyle.HighlightTabForeColor), closePoints);
                }
                else {
                    g.FillPolygon(new SolidBrush(Color.FromArgb(180, ApplicationRenderer.BasicStyle.HighlightTabForeColor)), closePoints);
                }
            }

        }
        /// <summary>
        /// Darkens the given area with a vertical gradient to alpha 140 and draws a 4 px highlight
        /// line centered on the control's last pixel row, so about half of that line falls outside
        /// the control.
        /// </summary>
        internal override void DrawInactiveTabOverlay(Graphics g, Rectangle rect) {
            g.FillRectangle(new LinearGradientBrush(rect, Color.Transparent, Color.FromArgb(140, SystemColors.ControlDarkDark), LinearGradientMode.Vertical), rect);
            g.DrawLine(new Pen(ApplicationRenderer.BasicStyle.HighlightTabBorderColor, 4), 0, Parent.Height - 1, Parent.Width, Parent.Height - 1);
        }




        #endregion
    }
}
