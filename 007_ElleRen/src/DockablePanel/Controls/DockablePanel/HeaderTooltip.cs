/*
 * A borderless tooltip window labels each visible button of a docking side header with its panel
 * name. Labels are staggered across three rows, and a line links each label to its button. Setting
 * HoverButton highlights one label in white and repaints. ShowAnimated fades the window in on a 30
 * ms timer until it reaches 0.8 opacity. OnPaint walks Header.Buttons twice, and both passes must
 * skip the same buttons so the saved rectangles line up by index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace DockablePanel.Controls.DockablePanel
{
    public class HeaderTooltip : Form
    {
        private DateTime animationStart = DateTime.MinValue;
        private HeaderButton hoverButton;
        private System.Windows.Forms.Timer animationTimer;
        private IContainer components = null;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DockingSideHeader Header { get; private set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HeaderButton HoverButton
        {
            get { return hoverButton; }
            // Repaints at once so the white highlight follows the hovered button.
            set { hoverButton = value; Invalidate(); }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsAbove { get; set; }

        public HeaderTooltip(DockingSideHeader header)
        {
            InitializeComponent();
            // 0.8 is the resting opacity that the fade-in animation also ends at.
            Opacity = 0.8D;
            this.Header = header;
        }

        /// <summary>
        /// Showing the tooltip does not take focus from the window under it.
        /// </summary>
        protected override bool ShowWithoutActivation { get { return true; } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;

            // Background
            g.FillRectangle(new LinearGradientBrush(ClientRectangle, Color.Black, Color.FromArgb(50, 50, 50), LinearGradientMode.ForwardDiagonal), ClientRectangle);
            StringFormat format = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

            List<Rectangle> headerButtons = new List<Rectangle>();
            int i = 0;
            foreach (HeaderButton button in Header.Buttons)
            {
                // The loop stops at the first button whose right edge passes the window, so every
                // later button is left unlabeled.
                if (button.Bounds.Right > Width) break;
                // A button more than a third off the left edge is skipped; e.g. width 30 at X =
                // -11 gives -11 + 10 = -1.
                if (button.Bounds.X + (button.Bounds.Width / 3) < 0) continue;
                int y = 0;
                // Rows cycle upward from the bottom; at the default height of 62 they sit at y =
                // 41, 22 and 2.
                if (i % 3 == 0)
                    y = Height - 21;
                else if (i % 3 == 1)
                    y = Height - 40;
                else
                    y = Height - 60;
                int width = (int)g.MeasureString(button.Panel.PanelName, Font).Width + 5;
                // The label is centred on its button; e.g. a button at X = 100 with width 40 and a
                // label 60 wide gives X = 90.
                Rectangle location = new Rectangle(button.Bounds.X + (button.Bounds.Width / 2) - (width / 2), y, width, 20);
                if (location.X < 0) location.X = 0;
                if (location.Right > Width) location.X = Width - location.Width;
                headerButtons.Add(location);

                Color color;
                if (hoverButton == button) color = Color.White;
                else color = Color.Black;
                // The connector runs from the label's edge that faces the header to the window
                // edge on that side.
                if (IsAbove)
                {
                    g.DrawLine(new Pen(color, 2), location.X, location.Bottom, location.Right, location.Bottom);
                    g.DrawLine(new Pen(color), location.X + (location.Width / 2), location.Bottom, location.X + (location.Width / 2), Height);
                }
                else
                {
                    g.DrawLine(new Pen(color, 2), location.X, location.Y, location.Right, location.Y);
                    g.DrawLine(new Pen(color), location.X + (location.Width / 2), location.Y, location.X + (location.Width / 2), 0);
                }

                i++;
            }

            // Text is drawn in a second pass so it sits over the lines, and i restarts so
            // headerButtons[i] matches the same button.
            i = 0;
            foreach (HeaderButton button in Header.Buttons)
            {
                if (button.Bounds.Right > Width) break;
                if (button.Bounds.X + (button.Bounds.Width / 3) < 0) continue;
                Rectangle location = headerButtons[i];
                if (hoverButton == button)
                    g.DrawString(button.Panel.PanelName, this.Font, Brushes.White, location, format);
                else
                    g.DrawString(button.Panel.PanelName, this.Font, new SolidBrush(Color.FromArgb(180, 180, 180)), location, format);

                i++;
            }
        }

        public void ShowAnimated(Form form)
        {
            Opacity = 0.0;
            Show(ParentForm);
            animationStart = DateTime.Now;
            animationTimer.Start();
        }

        private void animationTimer_Tick(object sender, EventArgs e)
        {
            // Opacity rises by 0.8 every 300 ms, so after 150 ms it is 0.4.
            double op = Math.Min(DateTime.Now.Subtract(animationStart).TotalMilliseconds / 300.0 * 0.8, 1);
            Opacity = op;
            // Once the value rounds to 0.8, it is pinned there and the timer stops.
            if (Math.Round(op - 0.8, 2) == 0)
            {
                Opacity = 0.8;
                animationTimer.Stop();
            }
            Invalidate();
            Update();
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
            components = new Container();
            animationTimer = new System.Windows.Forms.Timer(components);
            SuspendLayout();
            animationTimer.Interval = 30;
            animationTimer.Tick += new EventHandler(animationTimer_Tick);
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(283, 62);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.None;
            Name = "HeaderTooltip";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ResumeLayout(false);
        }
    }
}
