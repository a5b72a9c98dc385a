/*
 * Shows a docking side's auto-hidden panels as a strip of vertical-text tabs, and pops one out as
 * a floating container when its tab is clicked. UpdateContent may first close the floating
 * container, then rebuilds the tab list from side.AutoHiddenPanels, measuring each name with a
 * throwaway Graphics. Mouse movement tracks the tab under the pointer for highlighting. A left
 * press opens that tab's panel unless it is the one already floating. The floating container is
 * removed when it loses focus, and floatingPanel holds at most one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using Common.Extensions;
using GarreTix.Common.Gui.Rendering;
using ElleRen.Core.Projecting;
using System.Drawing;
using System.Drawing.Drawing2D;
using ElleRen.Core.DiagramRendering.Glyphs;
using ElleRen.Core.Environment;
using ElleRen.Core.Modeling;
using ElleRen.DiagramControl;
using EditorMain.CommandProcessing;
using DockablePanel.Controls.DockablePanel;

namespace DockablePanel.Controls.DockablePanel
{
    public class HiddenPanelStack : UserControl
    {
       
        private DockingSide side;
        private AutoHiddenPanelButton hoverButton;
        private DockingContainer floatingPanel;
        /// <summary>
        /// Set only during OnMouseDown to the ID of the panel floating when the press began, and
        /// reset to null before that handler returns.
        /// </summary>
        private string lastFloatingPanelID = null; // Hack - see comments below
        /// <summary>
        /// The same centred, vertical, unwrapped layout is used to measure and to draw names, so
        /// each tab's length fits its drawn text.
        /// </summary>
        StringFormat verticalSf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.Character, FormatFlags = StringFormatFlags.DirectionVertical | StringFormatFlags.NoWrap };
        List<AutoHiddenPanelButton> buttons = new List<AutoHiddenPanelButton>();

        public DockingSide Side
        {
            get { return side; }
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<AutoHiddenPanelButton> Buttons
        {
            get
            {
                return buttons.AsReadOnly();
            }
        }

        public HiddenPanelStack(DockingSide side)
        {
            InitializeComponent();

            this.side = side;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            foreach (var button in buttons)
            {
                if (hoverButton == button)
                {
                    DrawHoverButton(g, button);
                }
                else
                {
                    DrawButton(g, button);
                }
            }
        }

        public void UpdateContent()
        {
            if (floatingPanel != null)
            {
                // The floating container is closed when it has no places left or when its active
                // panel's ID matches a tab already listed from the previous layout.
                if (!floatingPanel.HasAnyPlaces() || buttons.Any(x => x.Panel.ID == floatingPanel.Places.First().ActivePanel.ID))
                {
                    DisposeFloatingPanel(floatingPanel);
                }
            }
            // A 1×1 bitmap supplies a Graphics only for DPI and text measurement; both are
            // disposed right after.
            using (Bitmap g = new Bitmap(1, 1))
            {
                using (Graphics g2 = Graphics.FromImage(g))
                {
                    CalculateButtons(g2);
                }
            }
            this.Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (floatingPanel != null)
            {
                // We have to capture the ID here as it is about to be disposed and passed into ToggleAutoHiddenPanel.
                // This is probably the most inelegant approach but I'm not sure how to do it otherwise.
                lastFloatingPanelID = floatingPanel.Places.FirstOrDefault().ActivePanel.ID;
            }

            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                if (hoverButton != null)
                {
                    // A left press opens the hovered tab's panel. A right press opens the docking
                    // manager's panel menu at the press point.
                    ToggleAutoHiddenPanel(hoverButton.Panel);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                side.DockingManager.ShowPanelMenu(this, e.Location);
            }
            // Cleared whether or not ToggleAutoHiddenPanel ran, so the captured ID never outlives
            // this press.
            lastFloatingPanelID = null;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hoverButton = null;
            this.Invalidate();
        }

        private void ToggleAutoHiddenPanel(DockingWrappedPanel panel)
        {
            // If the press began while this same panel was floating, the call stops here and the
            // panel stays closed. Any other panel is shown in its place.
            if (lastFloatingPanelID != null) // Hack - see comments above.
            {
                bool shouldStop = false;
                if (lastFloatingPanelID == panel.ID)
                {
                    shouldStop = true;
                }
                lastFloatingPanelID = null;
                if (shouldStop)
                {
                    return;
                }
            }
            ShowAutoHiddenPanel(panel);
        }

        public void ShowAutoHiddenPanel(DockingWrappedPanel panel)
        {
            // An existing floating container is disposed first, keeping only one.
            if (floatingPanel != null)
            {
                floatingPanel.Dispose();
                floatingPanel = null;
            }

            floatingPanel = new DockingContainer();
            // Leave fires when focus moves out, which removes the container when the user clicks
            // elsewhere.
            floatingPanel.Leave += new EventHandler(floatingPanel_Leave);
            int x = 0;
            if (Side.Dock == DockStyle.Right)
            {
                // On a right side the container sits just inside the strip and is 3 pixels wider
                // than the panel. Example: side right edge 800, strip width 24 and panel width 200
                // give x = 576, width 203 and right edge 779. On other sides it starts right after
                // the strip.
                x = Side.Bounds.Right - this.Width - panel.Bounds.Width;
                floatingPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
                floatingPanel.ContainerMode = ContainerMode.RightAutoHiddenPanel;
            }
            else
            {
                x = Side.Bounds.X + this.Width;
                floatingPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
                floatingPanel.ContainerMode = ContainerMode.LeftAutoHiddenPanel;
            }
            // The top is pushed down by a visible header's height and the height shrinks by the
            // same amount, so the container fills the side below its header.
            int headerHeight = 0;
            if (Side.Header != null && Side.Header.Visible)
            {
                headerHeight = Side.Header.Height;
            }
            floatingPanel.Bounds = new Rectangle(x, Side.Bounds.Y + headerHeight, panel.Bounds.Width + 3, Side.Bounds.Height - headerHeight);

            floatingPanel.DockingSide = side;
            DockingPlace place = new DockingPlace(panel);
            floatingPanel.AddPlace(place);

            floatingPanel.Calculate();

            // The container is added to the side's parent and brought to front so it overlaps
            // neighbouring controls. Focusing it lets a later Leave fire.
            Side.Parent.Controls.Add(floatingPanel);
            floatingPanel.Visible = true;
            floatingPanel.Focus();
            floatingPanel.BringToFront();

        }

        void floatingPanel_Leave(object sender, EventArgs e)
        {
            DockingContainer senderPanel = (DockingContainer)sender;

            DisposeFloatingPanel(senderPanel);
        }

        private void DisposeFloatingPanel(DockingContainer senderPanel)
        {
            // Detaches the container from its parent and removes its child controls. floatingPanel
            // is forgotten only when it is this container.
            Control parent = senderPanel.Parent;
            if (parent != null)
            {
                parent.Controls.Remove(senderPanel);
            }
            senderPanel.Controls.Clear();

            if (senderPanel == floatingPanel)
            {
                floatingPanel = null;
            }
        }

        public void CloseFloatingPanel()
        {
            if (floatingPanel != null)
            {
                DisposeFloatingPanel(floatingPanel);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            AutoHiddenPanelButton newButton = GetButtonAt(e.Location);
            // Only the old and the new tab areas are repainted when the hovered tab changes.
            if (hoverButton != newButton)
            {
                if (hoverButton != null)
                {
                    this.Invalidate(hoverButton.Bounds);
                }

                if (newButton != null)
                {
                    this.Invalidate(newButton.Bounds);
                }
            }
            hoverButton = newButton;
        }

        private AutoHiddenPanelButton GetButtonAt(Point location)
        {
            foreach (var button in buttons)
            {
                if (button.Bounds.Contains(location))
                {
                    return button;
                }
            }
            return null;
        }

        private void DrawHoverButton(Graphics g, AutoHiddenPanelButton button)
        {
            using (SolidBrush underlineBrush = new SolidBrush(ApplicationRenderer.HoverUnderlinedButtonUnderlineColor))
            {
                using (SolidBrush backBrush = new SolidBrush(ApplicationRenderer.HoverUnderlinedButtonBackgroundColor))
                {
                    using (SolidBrush textBrush = new SolidBrush(ApplicationRenderer.HoverUnderlinedButtonForeColor))
                    {
                        g.FillRectangle(backBrush, button.Bounds);

                        // The 5-pixel accent bar goes on the tab's left edge for a left-docked
                        // side and on its right edge otherwise.
                        if (side.Dock == System.Windows.Forms.DockStyle.Left)
                        {
                            g.FillRectangle(underlineBrush, new Rectangle(button.Bounds.X, button.Bounds.Y, 5, button.Bounds.Height));
                        }
                        else
                        {
                            g.FillRectangle(underlineBrush, new Rectangle(button.Bounds.Right - 5, button.Bounds.Y, 5, button.Bounds.Height));
                        }
                        GraphicsPath path = new GraphicsPath();
                        // The point size becomes pixels as DpiY × size / 72; for example, 9 pt at
                        // 96 dpi gives 12 pixels.
                        path.AddString(button.Panel.PanelName, Font.FontFamily, (int)Font.Style, (g.DpiY * Font.Size / 72), button.Bounds, verticalSf);
                        g.FillPath(textBrush, path);
                        path.Dispose();
                    }
                }
            }
        }

        private void DrawButton(Graphics g, AutoHiddenPanelButton button)
        {
            using (SolidBrush underlineBrush = new SolidBrush(ApplicationRenderer.UnderlinedButtonUnderlineColor))
            {
                using (SolidBrush backBrush = new SolidBrush(ApplicationRenderer.UnderlinedButtonBackgroundColor))
                {
                    using (SolidBrush textBrush = new SolidBrush(ApplicationRenderer.UnderlinedButtonForeColor))
                    {
                        g.FillRectangle(backBrush, button.Bounds);

                        if (side.Dock == System.Windows.Forms.DockStyle.Left)
                        {
                            g.FillRectangle(underlineBrush, new Rectangle(button.Bounds.X, button.Bounds.Y, 5, button.Bounds.Height));
                        }
                        else
                        {
                            g.FillRectangle(underlineBrush, new Rectangle(button.Bounds.Right - 5, button.Bounds.Y, 5, button.Bounds.Height));
                        }
                        GraphicsPath path = new GraphicsPath();
                        path.AddString(button.Panel.PanelName, Font.FontFamily, (int)Font.Style, (g.DpiY * Font.Size / 72), button.Bounds, verticalSf);
                        g.FillPath(textBrush, path);
                        path.Dispose();
                    }
                }
            }
        }

        private void CalculateButtons(Graphics g)
        {
            // Tabs are rebuilt from scratch on each call, and each spans the strip's full client
            // width.
            buttons = new List<AutoHiddenPanelButton>();
            int textOffset = 0;
            foreach (DockingWrappedPanel panel in side.AutoHiddenPanels)
            {
                GraphicsPath path = new GraphicsPath();
                // Measuring uses the same point-to-pixel conversion rounded up. With vertical
                // text, the path's height is the name's length along the strip.
                path.AddString(panel.PanelName, Font.FontFamily, (int)Font.Style, (float)Math.Ceiling(g.DpiY * Font.Size / (float)(72)), new Point(0, 0), verticalSf);
                // Each tab is the text length plus 10, followed by a 10-pixel gap. Example: a name
                // 60 pixels long gives a tab 70 tall at top 0, and the next tab starts at 80.
                int width = (int)path.GetBounds().Height + 10;
                AutoHiddenPanelButton button = new AutoHiddenPanelButton(panel);
                button.Bounds = new Rectangle(0, textOffset, this.ClientSize.Width, width);
                buttons.Add(button);
                textOffset += width + 10;
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // HiddenPanelStack
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "HiddenPanelStack";
            this.Size = new System.Drawing.Size(105, 337);
            this.ResumeLayout(false);

        }
        #endregion
    }

    /// <summary>
    /// Pairs a wrapped panel with a rectangle; the stack itself builds AutoHiddenPanelButton
    /// objects.
    /// </summary>
    public class PanelButton
    {
        public DockingWrappedPanel Panel { get; set; }
        public Rectangle Bounds { get; set; }

        public PanelButton(DockingWrappedPanel panel)
        {
            this.Panel = panel;
        }
    }
}
