using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Gui.Rendering;

namespace DockablePanel.Controls.DockablePanel
{
    public class HiddenPanelStack : UserControl
    {
        private DockingSide side;
        private AutoHiddenPanelButton hoverButton;
        private DockingContainer floatingPanel;
        private string lastFloatingPanelID;

        public DockingSide Side { get { return side; } }
        public ReadOnlyCollection<AutoHiddenPanelButton> Buttons { get { return buttons.AsReadOnly(); } }

        private StringFormat verticalSf = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.Character, FormatFlags = StringFormatFlags.DirectionVertical | StringFormatFlags.NoClip };

        private List<AutoHiddenPanelButton> buttons = new List<AutoHiddenPanelButton>();

        private IContainer components = null;

        public HiddenPanelStack(DockingSide side)
        {
            InitializeComponent();
            this.side = side;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;

            foreach (AutoHiddenPanelButton button in buttons)
            {
                if (hoverButton == button)
                    DrawHoverButton(g, button);
                else
                    DrawButton(g, button);
            }
        }

        public void UpdateContent()
        {
            // A floating panel that has no places left, or whose active panel has a button again,
            // no longer belongs and is removed before the buttons are rebuilt.
            if (floatingPanel != null && (!floatingPanel.HasAnyPlaces() || buttons.Any(x => x.Panel.ID == floatingPanel.Places.First().ActivePanel.ID)))
                DisposeFloatingPanel(floatingPanel);

            // A 1x1 bitmap only supplies a Graphics with the current DPI for measuring text;
            // nothing is drawn on it.
            using (Bitmap bmp = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    CalculateButtons(g);
                    Invalidate();
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The open floating panel's ID is noted before the base handler runs, because pressing
            // the stack moves focus, its Leave handler removes the floating panel, and the click
            // would reopen it at once.
            if (floatingPanel != null)
            {
                DockingPlace place = floatingPanel.Places.FirstOrDefault();
                if (place != null)
                    lastFloatingPanelID = place.ActivePanel.ID;
            }

            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                if (hoverButton != null)
                {
                    ToggleAutoHiddenPanel(hoverButton.Panel);
                }
            }

            // The noted ID only applies to this one click.
            lastFloatingPanelID = null;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right)
            {
                side.DockingManager.ShowPanelMenu(this, e.Location);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hoverButton = null;
            Invalidate();
        }

        private void ToggleAutoHiddenPanel(DockingWrappedPanel panel)
        {
            // A click on the button whose panel was just open closes it (the Leave handler already
            // removed it) instead of reopening it; any other button opens its panel.
            if (lastFloatingPanelID != null)
            {
                bool returnVal = false;
                if (lastFloatingPanelID == panel.ID) returnVal = true;
                lastFloatingPanelID = null;
                if (returnVal) return;
            }

            ShowAutoHiddenPanel(panel);
        }

        public void ShowAutoHiddenPanel(DockingWrappedPanel panel)
        {
            if (floatingPanel != null)
            {
                // Only one floating panel is open at a time, so an older one is disposed before a
                // new one is built.
                floatingPanel.Dispose();
                floatingPanel = null;
            }

            DockingContainer container = new DockingContainer();
            // Leave disposes the container, so the panel slides away as soon as focus moves
            // elsewhere.
            container.Leave += floatingPanel_Leave;

            int x = 0;
            if (Side.Dock == DockStyle.Right)
            {
                // On the right side the panel is widened to at least 100 px and placed so its
                // right edge meets this stack's left edge.
                if (panel.Bounds.Width < 100) panel.Bounds = new Rectangle(panel.Bounds.X, panel.Bounds.Y, 100, panel.Bounds.Height);
                x = Side.Bounds.Right - Width - panel.Bounds.Width;
                container.Anchor = AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
                container.ContainerMode = ContainerMode.RightAutoHiddenPanel;
            }
            else
            {
                // On the left side the panel starts just past this stack's width.
                x = Side.Bounds.X + Width;
                container.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom;
                container.ContainerMode = ContainerMode.LeftAutoHiddenPanel;
            }

            // When a header strip is visible, the panel starts below it and is that much shorter,
            // so the header stays uncovered.
            int headerHeight = 0;
            if (Side.Header != null && Side.Header.Visible)
            {
                headerHeight = Side.Header.Height;
            }

            container.Bounds = new Rectangle(x, Side.Bounds.Y + headerHeight, panel.Bounds.Width + ApplicationRenderer.Scale(3, this), Side.Bounds.Height - headerHeight);
            container.DockingSide = side;
            DockingPlace controlPanel = new DockingPlace(panel);
            container.AddPlace(controlPanel);
            panel.Panel.Anchor = AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            // The container goes into the side's parent, so it overlays the workspace instead of
            // taking layout space inside the side.
            Side.Parent.Controls.Add(container);
            container.Calculate();
            container.Visible = true;
            // Focus must land on the container, or its Leave event, which closes it, would never
            // fire.
            container.Focus();
            container.BringToFront();
            floatingPanel = container;
        }

        /// <summary>
        /// The sender is used instead of the field, because an older container can fire Leave after
        /// a newer one has replaced it.
        /// </summary>
        private void floatingPanel_Leave(object sender, EventArgs e)
        {
            DockingContainer senderPanel = (DockingContainer)sender;
            DisposeFloatingPanel(senderPanel);
        }

        private void DisposeFloatingPanel(DockingContainer senderPanel)
        {
            Control parent = senderPanel.Parent;
            if (parent != null)
                parent.Controls.Remove(senderPanel);
            // Only the current floating panel clears the field; a stale container is just
            // detached.
            senderPanel.Controls.Clear();
            if (senderPanel == floatingPanel)
                floatingPanel = null;
        }

        public void CloseFloatingPanel()
        {
            if (floatingPanel != null)
                DisposeFloatingPanel(floatingPanel);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            AutoHiddenPanelButton button = GetButtonAt(e.Location);
            // Only the old and new hover buttons are repainted, and nothing happens while the
            // pointer stays over the same one.
            if (hoverButton != button)
            {
                if (hoverButton != null) Invalidate(hoverButton.Bounds);
                if (button != null) Invalidate(button.Bounds);
                hoverButton = button;
            }
        }

        private AutoHiddenPanelButton GetButtonAt(Point location)
        {
            foreach (AutoHiddenPanelButton button in buttons)
            {
                // The first button containing the point wins; the buttons don't overlap because
                // they are spaced apart.
                if (button.Bounds.Contains(location))
                {
                    return button;
                }
            }
            return null;
        }

        private void DrawHoverButton(Graphics g, AutoHiddenPanelButton button)
        {
            using (SolidBrush underlineBrush = new SolidBrush(ApplicationRenderer.BasicStyle.HoverUnderlinedButtonUnderlineColor))
            using (SolidBrush backgroundBrush = new SolidBrush(ApplicationRenderer.BasicStyle.HoverUnderlinedButtonBackgroundColor))
            using (SolidBrush foregroundBrush = new SolidBrush(ApplicationRenderer.BasicStyle.HoverUnderlinedButtonForeColor))
            {
                g.FillRectangle(backgroundBrush, button.Bounds);
                int size = ApplicationRenderer.Scale(5, this);
                // The underline strip sits on the outer edge of the window: left for a left side,
                // right otherwise.
                if (side.Dock == DockStyle.Left)
                    g.FillRectangle(underlineBrush, new Rectangle(button.Bounds.X, button.Bounds.Y, size, button.Bounds.Height));
                else
                    g.FillRectangle(underlineBrush, new Rectangle(button.Bounds.Right - size, button.Bounds.Y, size, button.Bounds.Height));
                GraphicsPath path = new GraphicsPath();
                // The font size in points is converted to pixels at the current vertical DPI for
                // the GraphicsPath.
                path.AddString(button.Panel.PanelName, Font.FontFamily, (int)Font.Style, g.DpiY * Font.Size / 72F, button.Bounds, verticalSf);
                g.FillPath(foregroundBrush, path);
                path.Dispose();
            }
        }

        private void DrawButton(Graphics g, AutoHiddenPanelButton button)
        {
            using (SolidBrush underlineBrush = new SolidBrush(ApplicationRenderer.BasicStyle.UnderlinedButtonUnderlineColor))
            using (SolidBrush backgroundBrush = new SolidBrush(ApplicationRenderer.BasicStyle.UnderlinedButtonBackgroundColor))
            using (SolidBrush foregroundBrush = new SolidBrush(ApplicationRenderer.BasicStyle.UnderlinedButtonForeColor))
            {
                g.FillRectangle(backgroundBrush, button.Bounds);
                int size = ApplicationRenderer.Scale(5, this);
                if (side.Dock == DockStyle.Left)
                    g.FillRectangle(underlineBrush, new Rectangle(button.Bounds.X, button.Bounds.Y, size, button.Bounds.Height));
                else
                    g.FillRectangle(underlineBrush, new Rectangle(button.Bounds.Right - size, button.Bounds.Y, size, button.Bounds.Height));
                GraphicsPath path = new GraphicsPath();
                path.AddString(button.Panel.PanelName, Font.FontFamily, (int)Font.Style, g.DpiY * Font.Size / 72F, button.Bounds, verticalSf);
                g.FillPath(foregroundBrush, path);
                path.Dispose();
            }
        }

        private void CalculateButtons(Graphics g)
        {
            // A new list is created rather than cleared, since the Buttons property returns a
            // wrapper around the list it reads at the time of the call.
            buttons = new List<AutoHiddenPanelButton>();
            int sizeIncr = ApplicationRenderer.Scale(10, this);
            int y = 0;
            foreach (DockingWrappedPanel panel in side.AutoHiddenPanels)
            {
                GraphicsPath path = new GraphicsPath();
                // The same point-to-pixel size, rounded up, is used to measure each vertical
                // label's length.
                path.AddString(panel.PanelName, Font.FontFamily, (int)Font.Style, (float)Math.Ceiling(g.DpiY * Font.Size / 72F), new Point(0, 0), verticalSf);
                // The label length plus scaled 10 px of padding gives the button height, with
                // another 10 px gap before the next button; e.g. a 60 px label at 100% scale takes
                // 70 px, and the next button starts at y = 80.
                int height = (int)path.GetBounds().Height + sizeIncr;
                AutoHiddenPanelButton button = new AutoHiddenPanelButton(panel);
                button.Bounds = new Rectangle(0, y, ClientSize.Width, height);
                buttons.Add(button);
                y += height + sizeIncr;
            }
        }

#if !MONO
        protected override void OnDpiChangedAfterParent(EventArgs e)
        {
            base.OnDpiChangedAfterParent(e);
            // Button sizes depend on DPI, so they are recalculated after a DPI change.
            UpdateContent();
        }
#endif

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.None;
            DoubleBuffered = true;
            Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "HiddenPanelStack";
            Size = new Size(105, 337);
            ResumeLayout(false);
        }
    }

    public class PanelButton
    {
        public DockingWrappedPanel Panel { get; set; }
        public Rectangle Bounds { get; set; }

        public PanelButton(DockingWrappedPanel panel)
        {
            Panel = panel;
        }
    }
}
