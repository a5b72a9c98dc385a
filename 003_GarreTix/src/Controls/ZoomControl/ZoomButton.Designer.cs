using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using GarreTix.Common.Drawing;

namespace GarreTix.Controls.ZoomControl
{
    /// <summary>
    /// ZoomButton is a control that provides a button for zooming in/out.
    /// </summary>
    public partial class ZoomButton : UserControl
    {
        private ZoomButtonType type;

        #region Properties

        #region Type
        /// <summary>
        /// Gets or sets the button type
        /// </summary>
        public ZoomButtonType Type
        {
            get { return type; }
            set { type = value; }
        }
        #endregion

        #region ButtonPressed
        private bool buttonPressed;

        /// <summary>
        /// Gets whether the button is currently pressed
        /// </summary>
        [Browsable(false)]
        public bool ButtonPressed
        {
            get { return buttonPressed; }
        }
        #endregion

        #endregion

        #region Events

        #region Zoom
        /// <summary>
        /// Occurs when the button needs to zoom.
        /// </summary>
		public event ZoomButtonClickedEventHandler Zoom;

		/// <summary>
		/// Raises the Zoom Event
		/// </summary>
		/// <param name="e"></param>
        public void OnZoom(ZoomButtonEventArgs e)
        {
            if (Zoom != null)
            {
                Zoom(this, e);
            }
        }
        #endregion  

        #endregion

        #region Properties

        #region Hover

        private bool isHover;

        #endregion

        #endregion

        public ZoomButton()
        {
            InitializeComponent();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            buttonPressed = true;

            ZoomButtonEventArgs ea = new ZoomButtonEventArgs();
            OnZoom(ea);

            if (!ea.Cancel)
            {
                zoomTimer.Interval = 500;
                zoomTimer.Start();
            }

            this.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            buttonPressed = false;
            zoomTimer.Stop();
            this.Invalidate();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            buttonPressed = false;
            zoomTimer.Stop();
            this.Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            isHover = true;
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            isHover = false;
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            DrawButton(g);
        }

        private void DrawButton(Graphics g)
        {
            Rectangle bounds = new Rectangle(1, 1, this.ClientSize.Width - 3, this.ClientSize.Height - 3);
            bounds = DrawingUtils.InflateRectangle(bounds, -8);
            Brush brush;

            if (buttonPressed)
            {
                bounds = DrawingUtils.InflateRectangle(bounds, -2);
                brush = new SolidBrush(SystemColors.Highlight);
            }
            else if (isHover)
            {
                brush = new SolidBrush(SystemColors.Highlight);
            }
            else
            {
                brush = SystemBrushes.ControlDarkDark;
            }

            if (type == ZoomButtonType.ZoomIn)
            {
                PointF[] plusPoints = ShapeLibrary.GetPlusPoints(bounds);
                g.FillPolygon(brush, plusPoints);
            }
            else if (type == ZoomButtonType.ZoomOut)
            {
                g.FillRectangle(brush, new Rectangle(
                    bounds.X, bounds.Y + (bounds.Height / 3), bounds.Width, bounds.Height / 3));
            }
        }

        private void zoomTimer_Tick(object sender, EventArgs e)
        {
            this.zoomTimer.Interval = 150;

            ZoomButtonEventArgs ea = new ZoomButtonEventArgs();
            OnZoom(ea);

            if (ea.Cancel)
            {
                this.zoomTimer.Stop();
            }
        }
    }
}
