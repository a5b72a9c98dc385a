/*
 * Holds the value, range and step sizes, and clamps every change to Minimum through Maximum -
 * LargeChange + 1. ThumbBounds maps the value into pixels along the track between the two buttons;
 * HitTest and the drag in OnMouseMove use the same mapping in reverse. Every mouse change goes
 * through ScrollTo, which raises ThemedScroll and the Windows Forms Scroll event. ValueChanged is
 * raised only when the stored value really changes. The orientation is fixed by the constructor,
 * and the two subclasses pick it.
 */
using System.ComponentModel;
using GarreTix.Common.Gui.Scrollable;

namespace GarreTix.Controls.ThemedControls
{
    /// <summary>
    /// A flat scroll bar drawn in the application's theme: arrow buttons at both ends and a thumb
    /// whose length shows LargeChange against the range. The arrows move by SmallChange, a click
    /// on the track by LargeChange, and the thumb can be dragged. The value runs from Minimum to
    /// Maximum - LargeChange + 1, as with the Windows Forms scroll bars.
    /// </summary>
    public abstract class ThemedScrollBar : Control, IScrollBar
    {
        public delegate void ThemedScrollEventHandler(object sender, ThemedScrollEventArgs e);

        public event ThemedScrollEventHandler ThemedScroll;
        public event ScrollEventHandler Scroll;
        public event EventHandler ValueChanged;

        private int value;
        private int minimum;
        private int maximum = 100;
        private int smallChange = 1;
        private int largeChange = 10;
        /// <summary>
        /// The pointer's distance from the thumb's leading edge while dragging; -1 means no drag is
        /// in progress.
        /// </summary>
        private int dragOffset = -1;

        protected ThemedScrollBar(ThemedScrollOrientation orientation)
        {
            Orientation = orientation;
            DoubleBuffered = true;
            // The bar does not take the focus when clicked.
            SetStyle(ControlStyles.Selectable, false);
        }

        [Browsable(false)]
        public ThemedScrollOrientation Orientation { get; }

        /// <summary>
        /// These setters re-apply Value after a change, so the current value is clamped into the
        /// new range at once.
        /// </summary>
        public int Minimum { get => minimum; set { minimum = value; Value = this.value; Invalidate(); } }
        public int Maximum { get => maximum; set { maximum = value; Value = this.value; Invalidate(); } }
        public int SmallChange { get => smallChange; set => smallChange = Math.Max(0, value); }
        public int LargeChange { get => largeChange; set { largeChange = Math.Max(0, value); Value = this.value; Invalidate(); } }

        public int Value
        {
            get => value;
            set
            {
                // MaximumValue is never below minimum, so when LargeChange exceeds the range the
                // value stays at minimum.
                int limited = Math.Max(minimum, Math.Min(MaximumValue, value));
                if (limited == this.value)
                    return;
                this.value = limited;
                Invalidate();
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool UseDefaultTheme { get; set; } = true;
        public bool UseSystemTheme { get; set; } = true;
        public bool ScaleByDpi { get; set; } = true;
        public int ButtonSize { get; set; } = 16;
        public int ArrowSize { get; set; } = 4;
        public int MinThumbSize { get; set; } = 12;
        public Color ArrowColor { get; set; } = SystemColors.ControlDarkDark;
        public Color ThumbBackgroundColor { get; set; } = SystemColors.ControlDark;

        private int MaximumValue => Math.Max(minimum, maximum - largeChange + 1);

        private bool IsVertical => Orientation == ThemedScrollOrientation.Vertical;

        private int Length => IsVertical ? Height : Width;

        private int Thickness => IsVertical ? Width : Height;

        private int TrackLength => Math.Max(0, Length - 2 * ButtonSize);

        private Rectangle ToBounds(int start, int length) =>
            IsVertical ? new Rectangle(0, start, Thickness, length) : new Rectangle(start, 0, length, Thickness);

        private Rectangle ThumbBounds
        {
            get
            {
                int range = maximum - minimum + 1;
                // Example: Length 100 and ButtonSize 16 give a track of 68. With range 0–99 and
                // LargeChange 10, 68 × 10 / 100 = 6, which is raised to MinThumbSize 12. The long
                // cast keeps the product from overflowing.
                int thumb = range <= 0 ? TrackLength : Math.Max(MinThumbSize, (int)((long)TrackLength * Math.Min(largeChange, range) / range));
                thumb = Math.Min(thumb, TrackLength);
                int free = TrackLength - thumb;
                int span = MaximumValue - minimum;
                // Continuing the example: free = 56, span = 90 − 0 = 90. Value 45 gives an offset
                // of 56 × 45 / 90 = 28, so the thumb starts at 16 + 28 = 44.
                int offset = span <= 0 ? 0 : (int)((long)free * (value - minimum) / span);
                return ToBounds(ButtonSize + offset, thumb);
            }
        }

        private ScrollBarPart HitTest(Point point)
        {
            int position = IsVertical ? point.Y : point.X;
            var thumb = ThumbBounds;
            int thumbStart = IsVertical ? thumb.Top : thumb.Left;
            int thumbEnd = IsVertical ? thumb.Bottom : thumb.Right;
            // The buttons are tested first; between them, a point before or after the thumb is a
            // page step.
            if (position < ButtonSize)
                return ScrollBarPart.DecrementButton;
            if (position >= Length - ButtonSize)
                return ScrollBarPart.IncrementButton;
            if (position < thumbStart)
                return ScrollBarPart.LargeDecrementArea;
            if (position >= thumbEnd)
                return ScrollBarPart.LargeIncrementArea;
            return ScrollBarPart.Thumb;
        }

        /// <summary>Moves the value and reports the scroll, as the mouse or the keys would.</summary>
        private void ScrollTo(int newValue, ScrollEventType type)
        {
            int oldValue = value;
            // Value clamps, so a step past either end moves only to the limit. The events still
            // fire, with the clamped new value.
            Value = newValue;
            ThemedScroll?.Invoke(this, new ThemedScrollEventArgs(type, oldValue, value));
            // The scroll type is passed to the Windows Forms event by its numeric value.
            Scroll?.Invoke(this, new ScrollEventArgs((System.Windows.Forms.ScrollEventType)(int)type, oldValue, value, IsVertical ? ScrollOrientation.VerticalScroll : ScrollOrientation.HorizontalScroll));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            switch (HitTest(e.Location))
            {
                case ScrollBarPart.DecrementButton:
                    ScrollTo(value - smallChange, ScrollEventType.SmallDecrement);
                    break;
                case ScrollBarPart.IncrementButton:
                    ScrollTo(value + smallChange, ScrollEventType.SmallIncrement);
                    break;
                case ScrollBarPart.LargeDecrementArea:
                    ScrollTo(value - largeChange, ScrollEventType.LargeDecrement);
                    break;
                case ScrollBarPart.LargeIncrementArea:
                    ScrollTo(value + largeChange, ScrollEventType.LargeIncrement);
                    break;
                case ScrollBarPart.Thumb:
                    // Capture keeps mouse moves coming to the bar while the pointer is outside it
                    // during the drag.
                    dragOffset = (IsVertical ? e.Y - ThumbBounds.Top : e.X - ThumbBounds.Left);
                    Capture = true;
                    break;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragOffset < 0)
                return;
            var thumb = ThumbBounds;
            int free = TrackLength - (IsVertical ? thumb.Height : thumb.Width);
            if (free <= 0)
                return;
            // Reverses the thumb mapping. With free 56 and MaximumValue 90, a thumb moved to
            // offset 56 gives 90, and offset 28 gives 45. Offsets outside 0 to free are clamped
            // first.
            int offset = (IsVertical ? e.Y : e.X) - dragOffset - ButtonSize;
            ScrollTo(minimum + (int)((long)(MaximumValue - minimum) * Math.Max(0, Math.Min(free, offset)) / free), ScrollEventType.ThumbTrack);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Only a drag ends with EndScroll; clicks on buttons or the track raise none.
            if (dragOffset >= 0)
                ScrollTo(value, ScrollEventType.EndScroll);
            dragOffset = -1;
            Capture = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            using (var thumbBrush = new SolidBrush(ThumbBackgroundColor))
                g.FillRectangle(thumbBrush, Rectangle.Inflate(ThumbBounds, IsVertical ? -3 : 0, IsVertical ? 0 : -3));
            using var arrowBrush = new SolidBrush(ArrowColor);
            DrawArrow(g, arrowBrush, ToBounds(0, ButtonSize), true);
            DrawArrow(g, arrowBrush, ToBounds(Length - ButtonSize, ButtonSize), false);
        }

        private void DrawArrow(Graphics g, Brush brush, Rectangle bounds, bool decrement)
        {
            var c = new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
            int s = ArrowSize;
            // Each arrow is a triangle of width 2 × ArrowSize pointing toward its end: up or left
            // for the decrement button, down or right for the increment one.
            Point[] points = IsVertical
                ? decrement ? new[] { new Point(c.X - s, c.Y + s / 2), new Point(c.X + s, c.Y + s / 2), new Point(c.X, c.Y - s / 2) }
                            : new[] { new Point(c.X - s, c.Y - s / 2), new Point(c.X + s, c.Y - s / 2), new Point(c.X, c.Y + s / 2) }
                : decrement ? new[] { new Point(c.X + s / 2, c.Y - s), new Point(c.X + s / 2, c.Y + s), new Point(c.X - s / 2, c.Y) }
                            : new[] { new Point(c.X - s / 2, c.Y - s), new Point(c.X - s / 2, c.Y + s), new Point(c.X + s / 2, c.Y) };
            g.FillPolygon(brush, points);
        }
    }

    public class ThemedVScrollBar : ThemedScrollBar
    {
        public ThemedVScrollBar() : base(ThemedScrollOrientation.Vertical)
        {
            // 16 pixels wide, the same as the default ButtonSize, so the buttons come out square.
            Width = 16;
        }
    }

    public class ThemedHScrollBar : ThemedScrollBar
    {
        public ThemedHScrollBar() : base(ThemedScrollOrientation.Horizontal)
        {
            Height = 16;
        }
    }

    public class ThemedScrollEventArgs(ScrollEventType type, int oldValue, int newValue) : EventArgs
    {
        public ScrollEventType Type { get; } = type;
        public int OldValue { get; } = oldValue;
        public int NewValue { get; } = newValue;
    }
}
