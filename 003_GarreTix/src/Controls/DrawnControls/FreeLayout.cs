/*
 * Positions child controls inside a layout area, docking them first and then anchoring them.
 * LayoutAfterParent runs the whole sequence. First each child runs its own pre-parent pass, so its
 * size is settled. ProcessDock then shares out the area among docked children in list order.
 * ProcessAnchors moves or stretches anchored children by how much this area changed since its last
 * call. Last, each child runs its post-parent pass.
 */
using System.Drawing;
namespace GarreTix.Controls.DrawnControls
{
    /// <summary>
    /// Defines a display area in which controls are laid out either
    /// dynamically or in absolute terms.
    /// </summary>
    public class FreeLayout : Layout
    {
        public FreeLayout(IDrawingProcessor owner) : base(owner)
        {
        }

        /// <summary>
        /// Does nothing here, because the children's pre-parent pass is run from LayoutAfterParent,
        /// just before docking.
        /// </summary>
        public override void LayoutBeforeParent()
        {
        }

        public override void LayoutAfterParent()
        {
            foreach (DrawnControl control in Controls)
            {
                control.LayoutBeforeParent();
            }
            ProcessDock();
            ProcessAnchors();
            foreach (DrawnControl control in Controls)
            {
                control.LayoutAfterParent();
            }
        }
        /// <summary>
        /// Area size recorded at the previous anchor pass. Rectangle.Empty means no pass has run
        /// yet, so the first pass only records the bounds and moves nothing.
        /// </summary>
        private Rectangle previousBounds = Rectangle.Empty;
        private void ProcessAnchors()
        {
            if (this.previousBounds == Rectangle.Empty)
            {
                this.previousBounds = this.RelativeBounds;
                return;
            }
            // Example: the width grows from 200 to 250, so widthdiff is 50. A child anchored Right
            // only moves 50 to the right, one anchored Left and Right grows 50 wider, and one
            // anchored Left only, or on neither side, stays put. Top and Bottom work the same way
            // with heightdiff.
            int widthdiff = this.RelativeBounds.Width - this.previousBounds.Width;
            int heightdiff = this.RelativeBounds.Height - this.previousBounds.Height;
            foreach (DrawnControl control in Controls)
            {
                if ((control.ControlAnchor & ControlAnchors.Left) != ControlAnchors.Left
                    && (control.ControlAnchor & ControlAnchors.Right) == ControlAnchors.Right)
                    control.Left += widthdiff;
                if ((control.ControlAnchor & ControlAnchors.Top) != ControlAnchors.Top
                    && (control.ControlAnchor & ControlAnchors.Bottom) == ControlAnchors.Bottom)
                    control.Top += heightdiff;
                if ((control.ControlAnchor & ControlAnchors.Left) == ControlAnchors.Left
                    && (control.ControlAnchor & ControlAnchors.Right) == ControlAnchors.Right)
                    control.Width += widthdiff;
                if ((control.ControlAnchor & ControlAnchors.Top) == ControlAnchors.Top
                    && (control.ControlAnchor & ControlAnchors.Bottom) == ControlAnchors.Bottom)
                    control.Height += heightdiff;
            }
            this.previousBounds = this.RelativeBounds;
        }

        private void ProcessDock()
        {
            // Free space in local coordinates, starting as the whole area. Each docked child takes
            // its slice from it, so list order decides which child gets the outer edge.
            Rectangle available = new Rectangle(0, 0, RelativeBounds.Width, RelativeBounds.Height);
            foreach (DrawnControl control in Controls)
            {
                // Hidden children take no space, and children whose Dock matches no case keep
                // their position.
                if (control.Visible == false)
                    continue;
                switch (control.Dock)
                {
                    // Example: in a 300x200 area, a 50-wide Left child sits at (0,0) and becomes
                    // 200 high, leaving 250x200 free from x 50.
                    case ControlDock.Left:
                        control.Left = available.Left;
                        control.Top = available.Top;
                        control.Height = available.Height;
                        available.X += control.Width;
                        available.Width -= control.Width;
                        break;
                    case ControlDock.Top:
                        control.Left = available.Left;
                        control.Top = available.Top;
                        control.Width = available.Width;
                        available.Y += control.Height;
                        available.Height -= control.Height;
                        break;
                    // Right and Bottom children sit against the far edge, so only the size of the
                    // free space shrinks, not its origin.
                    case ControlDock.Right:
                        control.Left = available.Right - control.Width;
                        control.Top = available.Top;
                        control.Height = available.Height;
                        available.Width -= control.Width;
                        break;
                    case ControlDock.Bottom:
                        control.Left = available.Left;
                        control.Top = available.Bottom - control.Height;
                        control.Width = available.Width;
                        available.Height -= control.Height;
                        break;
                    case ControlDock.Fill:
                        control.Left = available.Left;
                        control.Top = available.Top;
                        control.Width = available.Width;
                        control.Height = available.Height;
                        // Fill takes everything left, so any docked child after it gets a
                        // zero-sized slice.
                        available.Width = 0;
                        available.Height = 0;
                        break;
                }
            }
        }
    }

}
