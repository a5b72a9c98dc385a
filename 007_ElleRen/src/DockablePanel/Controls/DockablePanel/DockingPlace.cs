/*
 * Groups one or more wrapped panels into a single slot of a docking container, with a side strip
 * of switch buttons when there is more than one. Only the active panel's control is hosted in the
 * container at a time, and SwitchTo swaps it. Setting Bounds recomputes the title, button, strip
 * and panel rectangles, and Draw paints from those rectangles, so Bounds must be set before
 * painting or hit testing. The panel list and the button list are kept in the same order by every
 * add, insert and remove. Place state, preview mode and an enforced-minimize flag together decide
 * whether the live control is visible or only its preview is painted.
 */
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Drawing;
using ElleRen.Controls.DockablePanel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ElleRen.Properties;
using ElleRen.Synchro;

namespace DockablePanel.Controls.DockablePanel
{
    /// <summary>
    /// One slot in a DockingContainer holding a stack of wrapped panels; the others are reached
    /// through the side buttons while ActivePanel is shown.
    /// </summary>
    public class DockingPlace
    {
        /// <summary>
        /// Backing field for Bounds; CalculateBounds reads this field directly, so it must be
        /// assigned before the recalculation runs.
        /// </summary>
        private Rectangle bounds;
        
        /// <summary>
        /// Parent DockingContainer where the DockingPlace should be placed on.
        /// </summary>
        public DockingContainer ParentContainer
        {
            get;
            set;
        }

        public int PreferredHeight
        {
            get;
            set;
        }

        public double RelativeHeight
        {
            get;
            set;
        }

        /// <summary>
        /// Also true when the place has no parent container, so a detached place is laid out like a
        /// floating one, with no title bar.
        /// </summary>
        public bool IsInFloatingForm
        {
            get
            {
                return ParentContainer == null || ParentContainer.FloatingForm != null;
            }
        }

        public Rectangle Bounds
        {
            get
            {
                return bounds;
            }
            set
            {
                bounds = value;
                // Derived rectangles are only refreshed here, so changes to the panel count or
                // header height take effect only after Bounds is set again or CalculateBounds is
                // called.
                CalculateBounds();
            }
        }

        public Rectangle PanelNameBounds
        {
            get;
            set;
        }

        public Rectangle TitleBounds
        {
            get;
            set;
        }

        public Rectangle LeftButtonBounds
        {
            get;
            set;
        }

        public Rectangle AutoHideButtonBounds
        {
            get;
            set;
        }

        public Rectangle RightButtonBounds
        {
            get;
            set;
        }

        public Rectangle PanelBounds
        {
            get;
            set;
        }

        public Rectangle SwitchButtonAreaBounds
        {
            get;
            set;
        }

        /// <summary>
        /// Set from outside and read only while painting, to pick hover colors for the title text.
        /// </summary>
        public bool HoverTitle
        {
            get;
            set;
        }

        /// <summary>
        /// Read while painting; RightButton hover also switches the title to the red or green help
        /// text and outlines PanelBounds in dark red.
        /// </summary>
        public TitleButtonType HoverTitleButton
        {
            get;
            set;
        }

        /// <summary>
        /// Parallel to buttons: each add, insert and remove keeps both lists at the same index,
        /// which ButtonAt and the sidebar painting depend on.
        /// </summary>
        private List<DockingWrappedPanel> panels = new List<DockingWrappedPanel>();
        public List<DockingWrappedPanel> Panels
        {
            get
            {
                return panels;
            }
        }

        /// <summary>
        /// Public list, but editing it outside AddPanel, InsertPanel and RemovePanel breaks the
        /// pairing with panels.
        /// </summary>
        public List<PanelButton> buttons = new List<PanelButton>();
        public PanelButton HoverButton
        {
            get;
            set;
        }

        /// <summary>
        /// Changes only through AddPanel or InsertPanel, when it is still null, and through
        /// SwitchTo.
        /// </summary>
        public DockingWrappedPanel ActivePanel
        {
            get;
            private set;
        }

        public DockingPlace()
        {
        }

        /// <summary>
        /// A null panel is ignored by AddPanel, so this gives an empty place.
        /// </summary>
        public DockingPlace(DockingWrappedPanel panel)
        {
            AddPanel(panel);
        }

        private bool showOnlyPreview = false;
        /// <summary>
        /// The setter refreshes the active panel's preview and shows the live control only when not
        /// previewing and not minimized: true gives Visible false, false with Normal gives true,
        /// false with Minimized gives false.
        /// </summary>
        public bool ShowOnlyPreview
        {
            get
            {
                return showOnlyPreview;
            }
            set
            {
                showOnlyPreview = value;
                if (ActivePanel != null)
                {
                    ActivePanel.MakePreview();
                    ActivePanel.Visible = !showOnlyPreview && PlaceState != DockingPlaceState.Minimized;
                }
            }
        }
        /// <summary>
        /// Set only by EnforcedMinimize; any PlaceState assignment clears it, so
        /// RestoreEnforcedMinimize undoes only a minimize nobody has changed since.
        /// </summary>
        private bool isEnforcedMinimized = false;
        public bool IsEnforcedMinimized
        {
            get
            {
                return isEnforcedMinimized;
            }
        }

        private DockingPlaceState placeState = DockingPlaceState.Normal;
        public DockingPlaceState PlaceState
        {
            get
            {
                return placeState;
            }
            set
            {
                // Clearing the flag first makes every explicit state change cancel a pending
                // enforced minimize.
                isEnforcedMinimized = false;
                placeState = value;
            }
        }

        public DockingPlaceAnimation Animation
        {
            get;
            set;
        }

        /// <summary>
        /// While Animation is not None, this value stands in for the minimal height.
        /// </summary>
        public int AnimationProgress
        {
            get;
            set;
        }

        #region Saved placed data

        public DockingPlace SavedPlace
        {
            get;
            set;
        }

        public DockingContainer SavedContainer
        {
            get;
            set;
        }

        public int SavedPosition
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Checks in order: a running animation wins, then a minimized place reports 0, otherwise
        /// the active panel's minimal height, which needs a non-null ActivePanel.
        /// </summary>
        public int GetMinimalHeight()
        {
            if (Animation != DockingPlaceAnimation.None)
                return AnimationProgress;
            if (PlaceState == DockingPlaceState.Minimized)
                return 0;
            else
                return ActivePanel.Panel.MinimalHeight;
        }

        #region Add/Remove Panels

        /// <summary>
        /// Null is ignored. The first panel added becomes active, but its control is not placed
        /// into the container here; AddControlsTo or SwitchTo does that.
        /// </summary>
        public void AddPanel(DockingWrappedPanel panel)
        {
            if (panel == null)
                return;
            panel.Place = this;
            panels.Add(panel);
            buttons.Add(new PanelButton(panel));
            if (ActivePanel == null)
                ActivePanel = panel;
        }

        /// <summary>
        /// Unlike AddPanel there is no null check, and index must be between 0 and Count or
        /// List.Insert throws ArgumentOutOfRangeException.
        /// </summary>
        public void InsertPanel(int index, DockingWrappedPanel panel)
        {
            panel.Place = this;
            panels.Insert(index, panel);
            buttons.Insert(index, new PanelButton(panel));
            if (ActivePanel == null)
                ActivePanel = panel;
        }

        /// <summary>
        /// Returns false, changing nothing, when the panel is not in this place.
        /// </summary>
        public bool RemovePanel(DockingWrappedPanel panel, bool removePlaceIfEmpty, bool collapseSideIfEmpty, bool updateDockingSide = true)
        {
            if (!panels.Contains(panel))
                return false;

            // Captured before any removal so the collapse check below uses the side the place
            // belonged to when the call began.
            DockingSide side = ParentContainer == null ? null : ParentContainer.DockingSide;
            panel.Place = null;
            panels.Remove(panel);
            buttons.Remove(buttons.FirstOrDefault(x => x.Panel == panel));
            // Removing the active panel takes its control out of the container and activates the
            // first remaining panel.
            if (ActivePanel == panel)
            {
                panel.RemoveControlsFrom(ParentContainer);
                SwitchTo(panels.FirstOrDefault());
            }

            // Collapsing the side is only considered together with removing an empty place; the
            // side collapses when it reports empty, whatever this place still holds.
            if (removePlaceIfEmpty)
            {
                if (Panels.Count == 0)
                {
                    RemoveFromContainer(updateDockingSide);
                }
                if (collapseSideIfEmpty && side != null && side.IsEmpty())
                {
                    side.Collapse();
                }
            }
            return true;
        }

        /// <summary>
        /// Matches the panel in either its full or compact form.
        /// </summary>
        public bool HasPanel(DockablePanel findPanel)
        {
            foreach (var panel in panels)
            {
                if (panel.FullPanel == findPanel || panel.CompactPanel == findPanel)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same full-or-compact match as HasPanel, returning the wrapper, or null when none
        /// matches.
        /// </summary>
        public DockingWrappedPanel GetWarpperOf(DockablePanel findPanel)
        {
            foreach (var panel in panels)
            {
                if (panel.FullPanel == findPanel || panel.CompactPanel == findPanel)
                {
                    return panel;
                }
            }
            return null;
        }

        #endregion
        /// <summary>
        /// Calculates bounds of each panel and nested buttons. Must be called before painting or hit detection.
        /// </summary>
        public void CalculateBounds()
        {
            // Calculate total width of buttons area.
            if (panels.Count == 1)
            {
                // The strip only has width when the count is not exactly one, so an empty place
                // also gets the 36-unit strip below.
                SwitchButtonAreaBounds = new Rectangle(bounds.X, bounds.Y, 0, bounds.Height);
            }
            else
            {
                // Example with Scale returning its argument: bounds (0,0,200,100) and two panels
                // give a strip (0,0,36,100), and everything else starts at X=37.
                SwitchButtonAreaBounds = new Rectangle(bounds.X, bounds.Y, ApplicationRenderer.Scale(36, ParentContainer), bounds.Height);
            }

            if (IsInFloatingForm)
            {
                TitleBounds = Rectangle.Empty;
                PanelNameBounds = Rectangle.Empty;
                LeftButtonBounds = Rectangle.Empty;
                RightButtonBounds = Rectangle.Empty;
                AutoHideButtonBounds = Rectangle.Empty;
                // Floating places use the whole height; with the example bounds this is
                // (37,0,163,99).
                PanelBounds = new Rectangle(SwitchButtonAreaBounds.Right + 1, bounds.Y, bounds.Width - 1 - SwitchButtonAreaBounds.Width, bounds.Height - 1);
            }
            else
            {
                // Panel's title
                var titleHeight = ParentContainer.DockingManager.GetPanelHeaderHeight(ParentContainer);
                // Size of each square title button; margine is the gap around them.
                var me = ApplicationRenderer.Scale(10, ParentContainer);
                var margine = ApplicationRenderer.Scale(4, ParentContainer);

                TitleBounds = new Rectangle(SwitchButtonAreaBounds.Right + 1, bounds.Y, bounds.Width - SwitchButtonAreaBounds.Width - 1, titleHeight);

                // With the example, a title height of 24, me=10 and margine=4: the name starts at
                // 37+8+10=55 with width 163-10*5=113, leaving room for the buttons on the right.
                PanelNameBounds = new Rectangle(TitleBounds.X + margine * 2 + me, TitleBounds.Y, TitleBounds.Width - me * (margine + 1), TitleBounds.Height);
                // Left button at X=41, centered vertically: (24-10)/2 gives Y=7.
                LeftButtonBounds = new Rectangle(TitleBounds.X + margine, TitleBounds.Top + (TitleBounds.Height - me) / 2, me, me);
                // Two button slots from the right edge: 200-(4+10)*2=172, so the auto-hide button
                // sits left of the right button at 200-4-10=186.
                AutoHideButtonBounds = new Rectangle(TitleBounds.Right - (margine + me) * 2, TitleBounds.Top + (TitleBounds.Height - me) / 2, me, me);
                RightButtonBounds = new Rectangle(TitleBounds.Right - margine - me, TitleBounds.Top + (TitleBounds.Height - me) / 2, me, me);

                // Below the title and short of the bottom margin: with the example, Y=24 and
                // height 100-24-4=72.
                PanelBounds = new Rectangle(SwitchButtonAreaBounds.Right + 1, bounds.Y + titleHeight, bounds.Width - 1 - SwitchButtonAreaBounds.Width, bounds.Height - titleHeight - margine);
            }
        }

        public void Draw(DockingContainerGraphics g, bool enforceDrawPreview)
        {
            // A zero-sized place paints nothing, not even its title.
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return;

            // Paint entire place
            g.Graphics.FillRectangle(new SolidBrush(ApplicationRenderer.BasicStyle.PanelBackgroundColor), Bounds);

            // Paint panel title bar
            DrawTitleBar(g);

            bool hasMultiple = panels.Count > 1 && PlaceState != DockingPlaceState.Minimized;

            // Moved one pixel in from the top left so the 1-pixel active border stays inside the
            // place.
            var rect = Bounds;
            rect.X++;
            rect.Y++;
            rect.Height--;

            // With a sidebar, the active border starts at the strip's edge instead of around the
            // whole place.
            if (hasMultiple)
            {
                rect.X += SwitchButtonAreaBounds.Width - 1;
                rect.Width -= SwitchButtonAreaBounds.Width - 1;
            }

            // Antialiasing is turned off for a crisp 1-pixel border and then set to AntiAlias for
            // the icons below.
            g.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            if (IsActive())
                g.Graphics.DrawRectangle(new Pen(ApplicationRenderer.BasicStyle.ActivePanelTitleColor1, 1), rect);
            g.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            //Draw sidebar for multiple windows
            if (panels.Count > 1 && PlaceState != DockingPlaceState.Minimized)
            {
                g.Graphics.FillRectangle(new SolidBrush(ApplicationRenderer.BasicStyle.PanelBackgroundColor), SwitchButtonAreaBounds);
                var color = IsActive() ? ApplicationRenderer.BasicStyle.ActivePanelTitleColor1 : ApplicationRenderer.BasicStyle.PanelBorderColor;
                g.Graphics.DrawLine(new Pen(color, 2), SwitchButtonAreaBounds.Right, SwitchButtonAreaBounds.Y, SwitchButtonAreaBounds.Right, SwitchButtonAreaBounds.Bottom);

                // Paint all buttons on sidebar
                foreach (var button in buttons)
                {
                    // For the active button the rectangle is widened and reshaped in steps; with
                    // button (0,10,30,30) at scale 1: border rect (-2,10,32,30), fill rect
                    // (-1,11,34,28), icon base (-1,11,28,28), icon (2,14,22,22).
                    var drawRect = button.Bounds;
                    // Active button is bigger than the others and has a backcolor
                    if (button.Panel == ActivePanel)
                    {
                        drawRect.X -= ApplicationRenderer.Scale(2, ParentContainer);
                        drawRect.Width += ApplicationRenderer.Scale(2, ParentContainer);
                        
                        //Draw border
                        if (button == HoverButton)
                            g.Graphics.DrawRectangle(new Pen(ApplicationRenderer.BasicStyle.ButtonHoverBorderColor, ApplicationRenderer.Scale(2, ParentContainer)), drawRect);
                        else
                            g.Graphics.DrawRectangle(new Pen(color, ApplicationRenderer.Scale(2, ParentContainer)), drawRect);

                        // Draw back color
                        drawRect.Width += ApplicationRenderer.Scale(4, ParentContainer);
                        // Shrinks the fill one pixel inside the border so the border stays
                        // visible.
                        drawRect.Inflate(-1, -1);
                        if (button == HoverButton)
                            g.Graphics.FillRectangle(new SolidBrush(ApplicationRenderer.BasicStyle.ButtonHoverColor1), drawRect);
                        else
                            g.Graphics.FillRectangle(new SolidBrush(button.Panel.Panel.BackColor), drawRect);

                        // Takes back the extra width so the icon is drawn centered on the button,
                        // not on the widened fill.
                        drawRect.Width -= ApplicationRenderer.Scale(6, ParentContainer);
                    }
                    else if (button == HoverButton)
                    {
                        g.Graphics.FillRectangle(new SolidBrush(ApplicationRenderer.BasicStyle.ButtonHoverColor1), drawRect);
                    }

                    // Three icon paths follow: modern icon with a simple panel icon, modern icon
                    // through the command palette, or a bitmap sized to the icon rectangle.
                    bool useModerIcons = Settings.Default.UseOutlineRibbonIcons;
                    var icon = button.Panel.GetEffectiveIcon(useModerIcons);
                    if (icon != null)
                    {
                        var iconRect = drawRect;
                        iconRect.Inflate(-ApplicationRenderer.Scale(3, ParentContainer), -ApplicationRenderer.Scale(3, ParentContainer));
                        g.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                        // With modern icons and a simple panel icon, draw the icon directly
                        if (useModerIcons && button.Panel.SimplePanelIcon != null)
                        {
                            icon.Draw(g.Graphics, iconRect, ParentContainer.DeviceDpi, null, null, ApplicationRenderer.BasicStyle.IsDarkMode);
                        }
                        else if (useModerIcons)
                            icon.DrawWithCommandPalette(g.Graphics, iconRect, ParentContainer.DeviceDpi, ApplicationRenderer.BasicStyle.IsDarkMode);
                        else
                            g.Graphics.DrawImage(icon.GetBitmap(iconRect.Size, ParentContainer.DeviceDpi), iconRect);

                        // Resets interpolation after the high-quality icon draw.
                        g.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
                    }
                }
            }

            // Mark the panel area when the close/pin button is hovered
            if (HoverTitleButton == TitleButtonType.RightButton)
            {
                // Pairs with the red or green title so the user sees which panel the hovered right
                // button acts on.
                g.Graphics.DrawRectangle(new Pen(Color.DarkRed, 1), PanelBounds);
            }

            // Draw panel only if it's really the only panel, or if forced (mainly used with autohide panels)
            if (enforceDrawPreview || (ShowOnlyPreview && ActivePanel != null))
            {
                // The live control normally draws itself; the panel paints only when drawing is
                // forced or in preview mode, and the null-conditional covers a forced draw on an
                // empty place.
                ActivePanel?.Draw(g);
            }
        }

        private void DrawTitleBar(DockingContainerGraphics g)
        {
            // Floating places have empty TitleBounds, so nothing is drawn for them.
            if (TitleBounds.Width == 0 || TitleBounds.Height == 0)
                return;

            // sf1 aligns the panel name left and vertically centered; sf below centers the help
            // text both ways.
            StringFormat stringFormat = new StringFormat();

            stringFormat.LineAlignment = StringAlignment.Center;
            stringFormat.Alignment = StringAlignment.Near;
            using (StringFormat sf1 = stringFormat)
            {
                StringFormat s = new StringFormat();
                s.LineAlignment = StringAlignment.Center;
                s.Alignment = StringAlignment.Center;

                using (StringFormat sf = s)
                {
                    // The right-button hover takes precedence over the active and hover title
                    // styles.
                    if (HoverTitleButton == TitleButtonType.RightButton)
                    {
                        // For drawing Pin or Close button
                        if (ActivePanel.IsPinned)
                        {
                            // Pinned panels show the close help on red, darkened from the left by
                            // a half-transparent black gradient.
                            g.Graphics.FillRectangle(new LinearGradientBrush(TitleBounds, Color.Red, Color.Red, LinearGradientMode.Vertical), TitleBounds);
                            g.Graphics.FillRectangle(new LinearGradientBrush(TitleBounds, Color.FromArgb(128, Color.Black), Color.Transparent, LinearGradientMode.Horizontal), TitleBounds);
                            g.Graphics.DrawString(DockingManager.CloseHelpText, g.Font, Brushes.White, PanelNameBounds, sf);
                        }
                        else
                        {
                            // Unpinned panels show the pin help on green, darkened toward the
                            // right.
                            g.Graphics.FillRectangle(new LinearGradientBrush(TitleBounds, Color.Green, Color.Green, LinearGradientMode.Vertical), TitleBounds);
                            g.Graphics.FillRectangle(new LinearGradientBrush(TitleBounds, Color.Transparent, Color.FromArgb(128, Color.Black), LinearGradientMode.Horizontal), TitleBounds);
                            g.Graphics.DrawString(DockingManager.PinHelpText, g.Font, Brushes.White, PanelNameBounds, sf);
                        }
                    }
                    else if (ActivePanel != null && ParentContainer != null && ParentContainer.ActiveControl == ActivePanel.Panel)
                    {
                        // this is active panel
                        g.Graphics.FillRectangle(new LinearGradientBrush(TitleBounds, ApplicationRenderer.BasicStyle.ActivePanelTitleColor1, ApplicationRenderer.BasicStyle.ActivePanelTitleColor2, LinearGradientMode.Vertical), TitleBounds);
                        g.Graphics.DrawString(ActivePanel.PanelName.ToUpper(), new Font(g.Font, FontStyle.Regular), new SolidBrush(ApplicationRenderer.BasicStyle.ActivePanelTitleForeColor), PanelNameBounds, sf1);
                    }
                    else
                    {
                        // Both inactive styles draw the same bottom border line and differ only in
                        // text color.
                        if (HoverTitle)
                        {
                            // Title is hover
                            // Draw underline
                            g.Graphics.DrawLine(new Pen(ApplicationRenderer.BasicStyle.PanelBorderColor), TitleBounds.X, TitleBounds.Bottom, TitleBounds.Right, TitleBounds.Bottom);
                            g.Graphics.DrawString(ActivePanel.PanelName.ToUpper(), new Font(g.Font, FontStyle.Bold), new SolidBrush(ApplicationRenderer.BasicStyle.HoverPanelTitleForeColor), PanelNameBounds, sf1);
                        }
                        else
                        {
                            g.Graphics.DrawLine(new Pen(ApplicationRenderer.BasicStyle.PanelBorderColor), TitleBounds.X, TitleBounds.Bottom, TitleBounds.Right, TitleBounds.Bottom);
                            g.Graphics.DrawString(ActivePanel.PanelName.ToUpper(), new Font(g.Font, FontStyle.Bold), new SolidBrush(ApplicationRenderer.BasicStyle.PanelTitleForeColor), PanelNameBounds, sf1);
                        }
                    }

                    // Draw auto hide button
                    DrawAutoHideButton(g.Graphics, AutoHideButtonBounds, ActivePanel.IsAutoHidden);

                    // Draw pin or close button
                    if (!ActivePanel.IsPinned)
                        DrawPinButton(g.Graphics, RightButtonBounds, ActivePanel.IsPinned);
                    else
                        DrawCloseButton(g.Graphics, RightButtonBounds);

                    // MAximize button
                    DrawMaximizeButton(g.Graphics, LeftButtonBounds);
                }
            }
        }

        /// <summary>
        /// Picks a text color that contrasts with the active title color or the normal title color,
        /// so button glyphs stay readable on either background.
        /// </summary>
        private Color GetTitleBarForeColor()
        {
            // Detect the color of title bar
            if (IsActive())
                return DrawingUtils.GetContrastTextColor(ApplicationRenderer.BasicStyle.ActivePanelTitleColor1);
            else
                return DrawingUtils.GetContrastTextColor(ApplicationRenderer.BasicStyle.PanelTitleColor1);
        }

        /// <summary>
        /// Two triangles with a 2-pixel gap around the middle: when maximized they point inward
        /// toward the center, otherwise outward, up and down.
        /// </summary>
        private void DrawMaximizeButton(Graphics g, Rectangle bounds)
        {
            var bc = GetTitleBarForeColor();

            // Draw Maximize/Restore button
            if (placeState == DockingPlaceState.Maximized)
            {
                // Hover draws in full color; otherwise alpha 128 gives half opacity, the same rule
                // as the other title buttons.
                using (var br = new SolidBrush(HoverTitleButton == TitleButtonType.LeftButton ? bc : Color.FromArgb(128, bc)))
                {
                    var leftPointf1 = new[] {
                        new Point(bounds.X, bounds.Y),
                        new Point(bounds.Right, bounds.Y),
                        new Point(bounds.X + bounds.Width/2, bounds.Y + bounds.Height/2-1)};
                    var rightPointf2 = new[] {
                        new Point(bounds.X, bounds.Bottom),
                        new Point(bounds.Right, bounds.Bottom),
                        new Point(bounds.X + bounds.Width/2, bounds.Y + bounds.Height/2+1)};

                    g.FillPolygon(br, leftPointf1);
                    g.FillPolygon(br, rightPointf2);
                }
            }
            else
            {
                using (var br = new SolidBrush(HoverTitleButton == TitleButtonType.LeftButton ? bc : Color.FromArgb(128, bc)))
                {
                    var leftPointf1 = new[] {
                        new Point(bounds.X, bounds.Y + bounds.Height/2-1),
                        new Point(bounds.Right, bounds.Y + bounds.Height/2-1),
                        new Point(bounds.X + bounds.Width/2, bounds.Y)};
                    var rightPointf2 = new[] {
                        new Point(bounds.X, bounds.Y + bounds.Height/2+1),
                        new Point(bounds.Right, bounds.Y + bounds.Height/2+1),
                        new Point(bounds.X + bounds.Width/2, bounds.Bottom)};

                    g.FillPolygon(br, leftPointf1);
                    g.FillPolygon(br, rightPointf2);
                }
            }
        }

        /// <summary>
        /// False when detached or empty; otherwise compares the container's active control with the
        /// active panel's control.
        /// </summary>
        public bool IsActive()
        {
            if (ParentContainer == null) return false;
            if (ActivePanel == null) return false;
            return ParentContainer.ActiveControl == ActivePanel.Panel;
        }

        /// <summary>
        /// Draws the pinned pin shape while the panel is auto-hidden and the plain pin shape
        /// otherwise, with a 2-pixel round-capped pen.
        /// </summary>
        private void DrawAutoHideButton(Graphics g, Rectangle bounds, bool isAutoHidden)
        {
            var bc = GetTitleBarForeColor();

            // Draw auto hide button
            using (var pin = new Pen(HoverTitleButton == TitleButtonType.AutoHideButton ? bc : Color.FromArgb(128, bc), 2) { StartCap = LineCap.Round, EndCap = LineCap.Round })
            {
                GraphicsPath path;
                if (isAutoHidden)
                    path = ShapeLibrary.GetPinnedPinIcon(bounds);
                else
                    path = ShapeLibrary.GetPinIcon(bounds);
                g.DrawPath(pin, path);
            }
        }

        /// <summary>
        /// Draws a square outline, filled inside with a 2-pixel inset when isPinned is true.
        /// </summary>
        private void DrawPinButton(Graphics g, Rectangle bounds, bool isPinned)
        {
            var bc = GetTitleBarForeColor();
            // Draw pin button
            using (var pin = new Pen(HoverTitleButton == TitleButtonType.RightButton ? bc : Color.FromArgb(128, bc), 2) { StartCap = LineCap.Round, EndCap = LineCap.Round })
            {
                g.DrawRectangle(pin, bounds);
            }

            // Check if is pinned draw a rectangle in button center
            if (isPinned)
            {
                using (var br = new SolidBrush(HoverTitleButton == TitleButtonType.RightButton ? bc : Color.FromArgb(128, bc)))
                {
                    Rectangle rec = bounds;
                    rec.Inflate(-2, -2);
                    g.FillRectangle(br, rec);
                }
            }
        }

        /// <summary>
        /// Fills the cross polygon from ShapeLibrary with the same hover-dependent opacity.
        /// </summary>
        private void DrawCloseButton(Graphics g, Rectangle bounds)
        {
            var bc = GetTitleBarForeColor();
            // Draw close button
            using (var br = new SolidBrush(HoverTitleButton == TitleButtonType.RightButton ? bc : Color.FromArgb(128, bc)))
            {
                var c = ShapeLibrary.GetCloseCross(bounds, 2);
                g.FillPolygon(br, c);
            }
        }

        /// <summary>
        /// Needs a non-null ActivePanel, unlike RemoveControlsFrom. Dock None leaves the control
        /// sized by its own bounds instead of docking.
        /// </summary>
        public void AddControlsTo(DockingContainer container)
        {
            var panel = ActivePanel.Panel;
            panel.Dock = DockStyle.None;
            container.Controls.Add(panel);
        }

        public void RemoveControlsFrom(DockingContainer container)
        {
            if (ActivePanel == null)
                return;
            container.Controls.Remove(ActivePanel.Panel);
        }

        /// <summary>
        /// Fills the whole form with the active control; needs a non-null ActivePanel.
        /// </summary>
        public void AddControlsToForm(Form form)
        {
            var panel = ActivePanel.Panel;
            // Visibility must be set manually after adding the panel to the form.
            form.Controls.Add(panel);
            panel.Visible = true; 
            panel.Dock = DockStyle.Fill;
        }        

        public void Add(DockingPlace item)
        {
            // Iterates over a copy because RemovePanel changes the source list during the loop.
            var place = item as DockingPlace;
            var panels = new List<DockingWrappedPanel>(place.panels);
            foreach (var panel in panels)
            {
                // Removing with removePlaceIfEmpty takes the source place out of its container
                // after its last panel, and collapses its side if that side is then empty.
                place.RemovePanel(panel, true, true, true);
                // Panels are appended in their old order; this place's active panel changes only
                // if it had none.
                AddPanel(panel);
            }
        }


        /// <summary>
        /// Does nothing when detached. The default false here differs from RemovePanel, which
        /// passes its own updateDockingSide, defaulting to true.
        /// </summary>
        public void RemoveFromContainer(bool updateDockingSide = false)
        {
            if (ParentContainer == null)
                return;

            // Kept in a local so relative heights are recalculated on the container the place was
            // just removed from.
            DockingContainer container = ParentContainer;
            ParentContainer.RemovePlace(this, updateDockingSide);
            container.ReculculateRelativeHeight();
        }

        // Get the button at specific point
        public PanelButton ButtonAt(System.Drawing.Point location)
        {
            // Returns the first button whose bounds contain the point, or null when no button
            // does.
            foreach (var button in buttons)
            {
                if (button.Bounds.Contains(location))
                {
                    return button;
                }
            }
            return null;
        }

        /// <summary>
        /// Ignores panels outside this place and panels with no parent container. The old control
        /// is removed before the new one is added so only one is hosted at a time; switching to the
        /// already active panel removes and re-adds its control.
        /// </summary>
        public void SwitchTo(DockingWrappedPanel panel)
        {
            if (!panels.Contains(panel))
                return;
            if (panel.ParentContainer == null)
                return;

            if (ActivePanel != null)
            {
                // remove controls
                ActivePanel.RemoveControlsFrom(ParentContainer);
            }
            ActivePanel = panel;
            if (ActivePanel != null)
            {
                ActivePanel.AddControlsTo(ParentContainer);
            }
        }

        /// <summary>
        /// A place in an auto-hidden container leaves the auto-hide stack and stays in its
        /// container; any other place is removed from its container without updating the docking
        /// side.
        /// </summary>
        public void RemoveFromParentBeforeDragging()
        {
            // Check if this panel is auto hided
            if (ParentContainer != null && (ParentContainer.ContainerMode == ContainerMode.LeftAutoHiddenPanel || ParentContainer.ContainerMode == ContainerMode.RightAutoHiddenPanel))
            {
                ActivePanel.IsAutoHidden = false;
                ParentContainer.DockingSide.RemoveFromAutoHidenStack(ActivePanel);
            }
            else
            {
                RemoveFromContainer();
            }
        }

        /// <summary>
        /// Prefers the compact form's minimal height; unlike GetMinimalHeight it ignores animation
        /// and place state and needs a non-null ActivePanel.
        /// </summary>
        public int GetCompactOrFullMinimalHeight()
        {
            if (ActivePanel.CompactPanel != null)
                return ActivePanel.CompactPanel.MinimalHeight;
            else
                return ActivePanel.FullPanel.MinimalHeight;
        }

        #region EnforcedMinimize
        public void EnforcedMinimize()
        {
            // Preview is switched on while the state is still unchanged; the live control is
            // hidden either way, because preview alone hides it.
            ShowOnlyPreview = true;
            PlaceState = DockingPlaceState.Minimized;
            // Set after PlaceState, whose setter clears the flag.
            isEnforcedMinimized = true;
        }

        public void RestoreEnforcedMinimize()
        {
            // Runs only when no state change has happened since EnforcedMinimize.
            if (isEnforcedMinimized)
            {
                // State is set before preview is switched off so the visibility check in
                // ShowOnlyPreview sees Normal and shows the live control again.
                PlaceState = DockingPlaceState.Normal;
                ShowOnlyPreview = false;
            }
        }
        #endregion
        #region Restore
        /// <summary>
        /// Unconditional version of RestoreEnforcedMinimize; the PlaceState setter also clears the
        /// enforced-minimize flag.
        /// </summary>
        public void Restore()
        {
            PlaceState = DockingPlaceState.Normal;
            ShowOnlyPreview = false;
        }
        #endregion
    }
}
