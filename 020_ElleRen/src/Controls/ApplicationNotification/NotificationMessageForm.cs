/*
 * Shows a borderless, topmost popup with a text message, sized so the text wraps within the
 * parent's client width and placed by a ContentAlignment against either the parent's bounds or a
 * given point. Both ShowMessage overloads follow the same order: create the form, set MessageText,
 * size it, attach the optional FormClosed handler, set Left and Top, then show it and start the
 * optional close timer. The popup closes itself when it loses activation or when the timer ticks.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

#endregion

namespace ElleRen.Controls.ApplicationNotification
{
    public class NotificationMessageForm : Form
    {
        private IContainer components;
        /// <summary>
        /// Owned by components, so Dispose releases it; it runs only when SetTimeout gets a
        /// positive time.
        /// </summary>
        private System.Windows.Forms.Timer timer;

        public string MessageText { get; set; }

        public NotificationMessageForm()
        {
            InitializeComponent();

            // SetSize adds this padding around the measured text, and OnPaint insets the text by
            // it.
            Padding = new Padding(20);
        }

        /// <summary>
        /// The popup closes as soon as another window is activated, whether or not a timer is
        /// running.
        /// </summary>
        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);

            Close();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        public static NotificationMessageForm ShowMessage(Form parent, string message, ContentAlignment alignment,
            int timeInSeconds = 0, FormClosedEventHandler formClosedDelegate = null)
        {
            NotificationMessageForm form = new NotificationMessageForm();
            form.MessageText = message;
            // MessageText must be set first because SetSize measures it, and sizing must come
            // before placement because the switches below read form.Width and form.Height.
            form.SetSize(parent);

            if (formClosedDelegate != null)
            {
                form.FormClosed += formClosedDelegate;
            }

            // With parent.Left 100, parent.Width 800 and a form width of 340, centring gives 100 +
            // (800 - 340) / 2 = 330. A value outside the nine named alignments leaves Left
            // unchanged.
            switch (alignment)
            {
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    {
                        form.Left = parent.Left + ((parent.Width - form.Width) / 2);
                        break;
                    }
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    {
                        form.Left = parent.Left;
                        break;
                    }
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    {
                        form.Left = parent.Right - form.Width;
                        break;
                    }
                default:
                    break;
            }

            switch (alignment)
            {
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    {
                        form.Top = parent.Top + ((parent.Height - form.Height) / 2);
                        break;
                    }
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    {
                        form.Top = parent.Top;
                        break;
                    }
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    {
                        form.Top = parent.Bottom - form.Height;
                        break;
                    }
                default:
                    break;
            }

            form.TopMost = true;
            form.Show();
            // Started after Show, so the countdown begins once the popup is visible.
            form.SetTimeout(timeInSeconds);

            return form;
        }

        /// <summary>
        /// Zero or a negative value starts no timer, so the popup stays open until it is
        /// deactivated; 5 gives an interval of 5000 ms.
        /// </summary>
        private void SetTimeout(int timeInSeconds)
        {
            if (timeInSeconds > 0)
            {
                timer.Interval = timeInSeconds * 1000;
                timer.Start();
            }
        }

        private void SetSize(Form parentForm)
        {
            using (Graphics g = CreateGraphics())
            {
                // The text wraps at the parent's client width minus the padding. A client width of
                // 600 gives a wrap width of 560, and a measured 300x26 block gives a form of
                // 340x66.
                Size size = Size.Round(g.MeasureString(this.MessageText, this.Font, parentForm.ClientSize.Width - Padding.Horizontal));
                Size = new Size(size.Width + Padding.Horizontal, size.Height + Padding.Vertical);
            }
        }

        /// <summary>
        /// Anchors the popup to a point in the same coordinates as Left and Top; the alignment says
        /// which part of the popup sits on that point.
        /// </summary>
        public static NotificationMessageForm ShowMessage(Form parent, string message, Point location, 
            ContentAlignment alignment, int timeInSeconds = 0, FormClosedEventHandler formClosedDelegate = null)
        {
            NotificationMessageForm form = new NotificationMessageForm();
            form.MessageText = message;
            form.SetSize(parent);

            if (formClosedDelegate != null)
            {
                form.FormClosed += formClosedDelegate;
            }

            switch (alignment)
            {
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    {
                        // With X 500 and a width of 340, centring gives a Left of 330.
                        form.Left = location.X - (form.Width / 2);
                        break;
                    }
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    {
                        form.Left = location.X;
                        break;
                    }
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    {
                        form.Left = location.X - form.Width;
                        break;
                    }
                default:
                    break;
            }

            switch (alignment)
            {
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    {
                        form.Top = location.Y - (form.Height / 2);
                        break;
                    }
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    {
                        form.Top = location.Y;
                        break;
                    }
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    {
                        form.Top = location.Y - form.Height;
                        break;
                    }
                default:
                    break;
            }

            form.TopMost = true;
            form.Show();
            form.SetTimeout(timeInSeconds);

            return form;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            // Subtracting one keeps the gray outline inside the form, because DrawRectangle draws
            // one pixel past the given width and height.
            Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            Rectangle textRect = new Rectangle(Padding.Left, Padding.Top,
                Width - Padding.Right - 1, Height - Padding.Bottom - 1);

            g.FillRectangle(Brushes.White, rect);
            g.DrawRectangle(Pens.Gray, rect);
            g.DrawString(this.MessageText, this.Font, Brushes.Black, textRect);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Stopped first so it cannot tick again while the form closes.
            timer.Stop();
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the timer, so the timer is disposed along with the form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Tick += new EventHandler(this.timer_Tick);
            // 
            // NotificationMessageForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(334, 80);
            this.ControlBox = false;
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NotificationMessageForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "NotificationMessageForm";
            this.ResumeLayout(false);
        }
    }
}
