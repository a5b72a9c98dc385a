/*
 * Turns presses and drags on a horizontal track into a number and paints the track, its ticks and
 * a thumb for it. A left press sets dragging and moves the value to the pointer. Moves keep
 * updating it while dragging, and any release stops it. Every mouse-made value passes through
 * SelectedValue, which clamps, rounds and raises ValueChanged only on a real change. ValueToX and
 * XToValue convert between value and pixel over TrackBounds, so both depend on the control's
 * current size.
 */
namespace GarreTix.Controls.AmountSetter
{
    /// <summary>
    /// A slider that sets a number between MinimalValue and MaximalValue in steps of Step, with a
    /// tick every TickDistance; the value is rounded to Precision decimals.
    /// </summary>
    public class AmountSetter : Control
    {
        public delegate void ValueChangedEventHandler(object sender, EventArgs e);
        public event ValueChangedEventHandler ValueChanged;

        private double minimalValue;
        private double maximalValue = 10;
        private double selectedValue;
        private bool dragging;

        public AmountSetter()
        {
            // UserPaint with double buffering lets OnPaint draw everything without flicker;
            // ResizeRedraw is needed because TrackBounds follows the size.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public double MinimalValue { get => minimalValue; set { minimalValue = value; Invalidate(); } }
        public double MaximalValue { get => maximalValue; set { maximalValue = value; Invalidate(); } }
        public double Step { get; set; } = 1;
        public double TickDistance { get; set; } = 1;
        public int Precision { get; set; }

        public double SelectedValue
        {
            get => selectedValue;
            set
            {
                // Clamp first, then round, and a negative Precision counts as 0; with range 0..10
                // and Precision 1, 12.34 gives 10 and 3.456 gives 3.5.
                double v = Math.Round(Math.Max(minimalValue, Math.Min(maximalValue, value)), Math.Max(0, Precision));
                // A value that rounds to the current one causes no repaint and no event, so
                // dragging within one step stays silent.
                if (v == selectedValue)
                    return;
                selectedValue = v;
                Invalidate();
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Sets the range and the value at once, without raising ValueChanged.</summary>
        public void SetValues(double minimal, double maximal, double value)
        {
            minimalValue = minimal;
            maximalValue = maximal;
            selectedValue = Math.Max(minimal, Math.Min(maximal, value));
            Invalidate();
        }

        /// <summary>
        /// A 4 px track centred vertically with 6 px free at each end; the width is at least 1, so
        /// XToValue never divides by zero.
        /// </summary>
        private Rectangle TrackBounds => new Rectangle(6, Height / 2 - 2, Math.Max(1, Width - 12), 4);

        private int ValueToX(double value)
        {
            double range = maximalValue - minimalValue;
            // With range 0..10 and Width 112 the track is X 6, width 100, so 2.5 maps to 31; an
            // empty or reversed range puts every value at the left end.
            return TrackBounds.X + (range <= 0 ? 0 : (int)((value - minimalValue) / range * TrackBounds.Width));
        }

        private double XToValue(int x)
        {
            // Pixels outside the track clamp to its ends; in the same example x 33 gives ratio
            // 0.27 and value 2.7, which Step 1 snaps to 3.
            double ratio = Math.Max(0, Math.Min(1, (x - TrackBounds.X) / (double)TrackBounds.Width));
            double value = minimalValue + ratio * (maximalValue - minimalValue);
            return Step > 0 ? minimalValue + Math.Round((value - minimalValue) / Step) * Step : value;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var track = TrackBounds;
            using (var pen = new Pen(ForeColor))
            {
                // Ticks are drawn only when there is at most one per two pixels; range 10 with
                // TickDistance 1 needs 10, within 50 for a 100 px track.
                if (TickDistance > 0 && maximalValue > minimalValue && (maximalValue - minimalValue) / TickDistance <= track.Width / 2)
                {
                    // The TickDistance/1000 slack lets accumulated sums such as ten steps of 0.1
                    // still reach the last tick.
                    for (double t = minimalValue; t <= maximalValue + TickDistance / 1000; t += TickDistance)
                        e.Graphics.DrawLine(pen, ValueToX(t), track.Bottom + 2, ValueToX(t), track.Bottom + 5);
                }
            }
            e.Graphics.FillRectangle(SystemBrushes.ControlDark, track);
            int x = ValueToX(selectedValue);
            // The thumb is 8 px wide, centred on the value, reaching 6 px above and below the
            // track.
            var thumb = new Rectangle(x - 4, track.Y - 6, 8, track.Height + 12);
            e.Graphics.FillRectangle(Enabled ? SystemBrushes.Highlight : SystemBrushes.ControlDark, thumb);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            // Only the left button starts a drag, and the flag is set before the value so later
            // moves follow.
            dragging = true;
            SelectedValue = XToValue(e.X);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging)
                SelectedValue = XToValue(e.X);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragging = false;
        }
    }
}
