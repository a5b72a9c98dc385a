/*
 * Draws a horizontal zoom scale whose centre stands for a factor of 1; the left half maps linearly
 * from MinimumZoom up to 1 and the right half from 1 up to MaximumZoom. ConvertZoomToPosition and
 * ConvertPositionToZoom are the two directions of that mapping, shared by painting and mouse
 * handling. Mouse presses and left-button drags turn a pixel into a factor through MoveZoom, while
 * ZoomIn and ZoomOut step the factor. Every change goes through the Zoom setter, which clamps,
 * repaints and raises Zoomed.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GarreTix.Controls.ZoomControl
{
    /// <summary>
    /// ZoomSlider is a control that provides a slider for changing the zoom level.
    /// </summary>
    public partial class ZoomSlider : UserControl
    {
        #region Member Variables
        /// <summary>
        /// True from mouse down to mouse up; together with sliderHover it selects the highlight
        /// brush for the thumb.
        /// </summary>
        private bool isMoved;
        /// <summary>
        /// Thumb rectangle saved by the most recent paint and read by hover testing, so it is empty
        /// until the first paint.
        /// </summary>
        private Rectangle sliderBounds;
        private bool sliderHover;
        private float zoom = 1f;
        private float minimumZoom = 0.05f;
        private float maximumZoom = 6f;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ZoomSlider()
        {
            InitializeComponent();
        }
        #endregion

        #region Events

        #region Zoomed
        /// <summary>
        /// Occurs when the zoom level changes
        /// </summary>
        public event ZoomedEventHandler Zoomed;

        /// <summary>
        /// Raises the Zoomed event
        /// </summary>
        /// <param name="e"></param>
        public void OnZoomed(EventArgs e)
        {
            if (Zoomed != null)
            {
                Zoomed(this, e);
            }
        }
        #endregion

        #endregion

        #region Properties

        #region Zoom
        /// <summary>
        /// Gets or sets the current zoom level, kept within the minimum and maximum
        /// </summary>
        public float Zoom
        {
            get { return zoom; }
            set
            {
                // Clamping happens only here; with the defaults, 7 becomes 6 and 0.01 becomes
                // 0.05.
                if (value < minimumZoom)
                {
                    zoom = minimumZoom;
                }
                else if (value > maximumZoom)
                {
                    zoom = maximumZoom;
                }
                else
                {
                    zoom = value;
                }

                this.Invalidate();
                // Raised on every assignment, even when the clamped value equals the old one.
                OnZoomed(EventArgs.Empty);
            }
        }
        #endregion

        #region MinimumZoom
        /// <summary>
        /// Gets or sets the minimum zoom level
        /// </summary>
        public float MinimumZoom
        {
            get { return minimumZoom; }
            // Changing either bound does not re-clamp the current zoom; only the next Zoom
            // assignment applies it.
            set { minimumZoom = value; }
        }
        #endregion

        #region MaximumZoom
        /// <summary>
        /// Gets or sets the maximum zoom level
        /// </summary>
        public float MaximumZoom
        {
            get { return maximumZoom; }
            set { maximumZoom = value; }
        }
        #endregion

        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Pen tickPen = SystemPens.ControlDark;
            Pen axisPen = new Pen(SystemColors.ControlDarkDark, 1f);

            // Minor ticks run from 1 down in 0.1 steps while above the minimum, and decimal keeps
            // each step exact; with minimum 0.05 this draws 1.0 through 0.1, ten ticks.
            for (decimal tick = 1m; tick > (decimal)minimumZoom; tick -= 0.1m)
            {
                int x = ConvertZoomToPosition((float)tick);
                g.DrawLine(tickPen, x, this.Height / 5 * 2, x, this.Height / 5 * 3);
            }

            // Upper ticks start at 1 and step by a tenth of the maximum; with maximum 6 the step
            // is 0.6, giving 1.0, 1.6 and so on up to 5.8.
            decimal step = (decimal)maximumZoom / 10m;
            decimal upperTick = 1m;
            while (upperTick <= (decimal)maximumZoom)
            {
                int x = ConvertZoomToPosition((float)upperTick);
                g.DrawLine(tickPen, x, this.Height / 5 * 2, x, this.Height / 5 * 3);
                upperTick += step;
            }

            // Vertical mark at the centre, where zoom 1 sits, then the horizontal axis across the
            // full width.
            g.DrawLine(axisPen, this.Width / 2, this.Height / 5, this.Width / 2, this.Height / 5 * 4);
            g.DrawLine(axisPen, 0, this.Height / 2, this.Width, this.Height / 2);

            int sliderPosition = ConvertZoomToPosition(zoom);
            // The thumb is Height/2 wide, centred on the position, and inset 2 px from the top and
            // bottom.
            sliderBounds = new Rectangle(sliderPosition - this.Height / 4, 2, this.Height / 2, this.Height - 4);

            // The points cross the diagonals, so the fill is two triangles meeting in the middle,
            // an hourglass.
            Point[] sliderPoints = new Point[]
            {
                new Point(sliderBounds.X, sliderBounds.Y),
                new Point(sliderBounds.Right, sliderBounds.Y),
                new Point(sliderBounds.X, sliderBounds.Bottom),
                new Point(sliderBounds.Right, sliderBounds.Bottom),
                new Point(sliderBounds.X, sliderBounds.Y)
            };

            if (isMoved || sliderHover)
            {
                g.FillPolygon(SystemBrushes.Highlight, sliderPoints);
            }
            else
            {
                g.FillPolygon(SystemBrushes.ControlDarkDark, sliderPoints);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            isMoved = true;
            MoveZoom(e.X);
        }

        private void MoveZoom(int x)
        {
            // Presses strictly within 5 px of Width/2 snap to exactly 1, making the centre easy to
            // hit.
            if (x > this.Width / 2 - 5 && x < this.Width / 2 + 5)
            {
                Zoom = 1f;
            }
            else
            {
                Zoom = ConvertPositionToZoom(x);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (e.Button == MouseButtons.Left)
            {
                MoveZoom(e.X);
                // Update paints at once during a drag instead of waiting for a later paint.
                this.Update();
            }
            else
            {
                // Without the left button only the hover state changes, tested against the thumb
                // from the last paint.
                sliderHover = sliderBounds.Contains(e.Location);
                this.Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            sliderHover = false;
            this.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            isMoved = false;
            this.Invalidate();
        }

        private int ConvertZoomToPosition(float zoom)
        {
            if (zoom > maximumZoom)
            {
                zoom = maximumZoom;
            }
            if (zoom < minimumZoom)
            {
                zoom = minimumZoom;
            }

            // Example with Width 260 and Height 22: sliderWidth 11 and halfRange 124, so zoom 1
            // maps to 124 + 0 + 5 = 129, zoom 6 to 253 and zoom 0.05 to 5; zoom 3.5 gives (2.5 /
            // 5) * 124 = 62, so 191.
            int sliderWidth = this.Height / 2;
            int halfRange = (this.Width - sliderWidth) / 2;

            if (zoom >= 1f)
            {
                return halfRange + Math.Min((int)((zoom - 1f) / (maximumZoom - 1f) * halfRange), halfRange) + sliderWidth / 2;
            }

            return halfRange + Math.Max((int)(((zoom - minimumZoom) / (1f - minimumZoom) - 1f) * halfRange), -halfRange) + sliderWidth / 2;
        }

        private float ConvertPositionToZoom(int position)
        {
            int sliderWidth = this.Height / 2;
            int halfRange = (this.Width - sliderWidth) / 2;
            // Undoes ConvertZoomToPosition: at the same size, x 191 becomes offset 62 and 62 / 124
            // * 5 + 1 = 3.5. Nothing is clamped here; x 0 gives about 0.012, which the Zoom setter
            // raises to the minimum.
            position = position - sliderWidth / 2 - halfRange;

            if (position >= 0)
            {
                return (float)position / halfRange * (maximumZoom - 1f) + 1f;
            }

            return 1f + (float)position / halfRange * (1f - minimumZoom);
        }

        /// <summary>
        /// Decreases the zoom level by one step
        /// </summary>
        /// <returns>true if the zoom level changed</returns>
        public bool ZoomOut()
        {
            float oldZoom = zoom;

            // The step is 1 above 3, 0.5 above 1 and 0.1 otherwise. From 0.1 the result 0 is
            // clamped to 0.05, and a second call stays at 0.05 and returns false.
            if (Zoom > 3f)
            {
                Zoom -= 1f;
            }
            else if (Zoom > 1f)
            {
                Zoom -= 0.5f;
            }
            else
            {
                Zoom -= 0.1f;
            }

            // Compared after clamping, so false means the limit was already reached.
            return oldZoom != zoom;
        }

        /// <summary>
        /// Increases the zoom level by one step
        /// </summary>
        /// <returns>true if the zoom level changed</returns>
        public bool ZoomIn()
        {
            float oldZoom = zoom;

            // Uses >= where ZoomOut uses >, so steps retrace the same values: 2.5 in gives 3 and 3
            // in gives 4, while 4 out gives 3 and 3 out gives 2.5.
            if (Zoom >= 3f)
            {
                Zoom += 1f;
            }
            else if (Zoom >= 1f)
            {
                Zoom += 0.5f;
            }
            else
            {
                Zoom += 0.1f;
            }

            return oldZoom != zoom;
        }
    }
}
