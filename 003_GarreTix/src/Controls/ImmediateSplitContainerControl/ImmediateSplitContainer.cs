/*
 * Divides the client area between two child panels along one axis, with a splitter strip between
 * them that can be dragged with the mouse. Setting the orientation, distance, width or a collapse
 * flag calls LayoutPanels, which clamps splitterDistance and sets both panels' bounds. Resizes and
 * drags also reach LayoutPanels. When only Panel2 is fixed, OnResize first shifts the splitter by
 * the change in size, using lastSize as the previous size. A drag starts in OnMouseDown on the
 * strip, moves the distance in OnMouseMove and ends in OnMouseUp.
 */
using System.ComponentModel;

namespace GarreTix.Controls.ImmediateSplitContainerControl
{
    /// <summary>
    /// Two panels with a splitter between them that resizes the panels at once while it is dragged.
    /// With a vertical orientation the panels stand side by side, with a horizontal one above each
    /// other. A fixed panel keeps its size when the container is resized; a collapsed panel gives
    /// the whole room to the other one.
    /// </summary>
    public class ImmediateSplitContainer : Control
    {
        public enum SplitterOrientation
        {
            Horizontal,
            Vertical
        }

        private SplitterOrientation orientation = SplitterOrientation.Vertical;
        private int splitterDistance = 100;
        private int splitterWidth = 4;
        private bool panel1Collapsed;
        private bool panel2Collapsed;
        private bool dragging;
        /// <summary>
        /// This is the gap between the pointer and the splitter's leading edge at the press, so the
        /// splitter does not jump to the pointer when a drag starts.
        /// </summary>
        private int dragOffset;
        /// <summary>
        /// The size at the previous resize; the constructor sets it first.
        /// </summary>
        private Size lastSize;

        public ImmediateSplitContainer()
        {
            Panel1 = new Panel();
            Panel2 = new Panel();
            Controls.Add(Panel1);
            Controls.Add(Panel2);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            lastSize = Size;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Panel Panel1 { get; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Panel Panel2 { get; }

        public SplitterOrientation Orientation
        {
            get => orientation;
            set { orientation = value; LayoutPanels(); }
        }

        public int SplitterDistance
        {
            get => splitterDistance;
            set { splitterDistance = value; LayoutPanels(); }
        }

        public int SplitterWidth
        {
            get => splitterWidth;
            set { splitterWidth = value; LayoutPanels(); }
        }

        public int Panel1MinSize { get; set; } = 25;
        public int Panel2MinSize { get; set; } = 25;
        public bool Panel1Fixed { get; set; }
        public bool Panel2Fixed { get; set; }

        public bool Panel1Collapsed
        {
            get => panel1Collapsed;
            set { panel1Collapsed = value; LayoutPanels(); }
        }

        public bool Panel2Collapsed
        {
            get => panel2Collapsed;
            set { panel2Collapsed = value; LayoutPanels(); }
        }

        private bool IsVertical => orientation == SplitterOrientation.Vertical;

        private int Length => IsVertical ? ClientSize.Width : ClientSize.Height;

        /// <summary>
        /// The strip is splitterWidth pixels thick, starts at splitterDistance and spans the full
        /// other dimension; the mouse handlers use it for hit testing.
        /// </summary>
        private Rectangle SplitterBounds => IsVertical
            ? new Rectangle(splitterDistance, 0, splitterWidth, ClientSize.Height)
            : new Rectangle(0, splitterDistance, ClientSize.Width, splitterWidth);

        /// <summary>Keeps the distance between the panels' minimum sizes and places both panels.</summary>
        private void LayoutPanels()
        {
            int length = Length;
            Panel1.Visible = !panel1Collapsed;
            Panel2.Visible = !panel2Collapsed;
            // While either panel is collapsed the distance is not clamped. If both are collapsed,
            // Panel2 still gets the full bounds but both panels stay hidden.
            if (panel1Collapsed || panel2Collapsed)
            {
                (panel1Collapsed ? Panel2 : Panel1).Bounds = ClientRectangle;
                return;
            }
            // A zero length skips the clamp, so the value is kept until the control has a size.
            // Example: with length 300, width 4 and both minimums 25, the range is 25 to 271, so
            // 290 becomes 271. With length 40 the upper bound is 11, and Panel1MinSize wins with
            // 25.
            if (length > 0)
                splitterDistance = Math.Max(Panel1MinSize, Math.Min(splitterDistance, length - splitterWidth - Panel2MinSize));
            int second = splitterDistance + splitterWidth;
            if (IsVertical)
            {
                Panel1.Bounds = new Rectangle(0, 0, splitterDistance, ClientSize.Height);
                // Math.Max keeps the width from going negative when the splitter reaches past the
                // far edge.
                Panel2.Bounds = new Rectangle(second, 0, Math.Max(0, ClientSize.Width - second), ClientSize.Height);
            }
            else
            {
                Panel1.Bounds = new Rectangle(0, 0, ClientSize.Width, splitterDistance);
                Panel2.Bounds = new Rectangle(0, second, ClientSize.Width, Math.Max(0, ClientSize.Height - second));
            }
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // A fixed second panel keeps its size, so the splitter moves by the change in size.
            int change = IsVertical ? Width - lastSize.Width : Height - lastSize.Height;
            // Example: widening from 400 to 500 moves a splitter at 300 to 400, so Panel2 keeps
            // its width. With both panels fixed or neither fixed, the distance stays.
            if (Panel2Fixed && !Panel1Fixed && lastSize != Size.Empty)
                splitterDistance += change;
            lastSize = Size;
            LayoutPanels();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && SplitterBounds.Contains(e.Location))
            {
                dragging = true;
                // Example: a press at x 103 on a splitter at 100 stores 3, so a later move to x
                // 150 gives distance 147.
                dragOffset = (IsVertical ? e.X : e.Y) - splitterDistance;
                Capture = true;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging)
                SplitterDistance = (IsVertical ? e.X : e.Y) - dragOffset;
            else
                Cursor = SplitterBounds.Contains(e.Location) ? (IsVertical ? Cursors.VSplit : Cursors.HSplit) : Cursors.Default;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // The drag ends and capture is released on any button's release.
            dragging = false;
            Capture = false;
        }
    }
}
