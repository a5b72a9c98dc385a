/*
 * Stacks visible child controls one after another, top to bottom or left to right, and can size
 * itself to fit them. Both layout passes call the private Layout, which picks a method by
 * Direction. The pre-parent pass stacks after the children's own pre-parent pass, and the
 * post-parent pass stacks before passing down to the children. All positions and sizes go through
 * unscaled relative bounds.
 */
using System;
using System.Linq;
using System.Drawing;

namespace GarreTix.Controls.DrawnControls
{
    /// <summary>
    /// Defines a display area in which controls are laid out either
    /// dynamically or in absolute terms.
    /// </summary>
    public class StackLayout : Layout
    {
        /// <summary>
        /// When true, each child's size across the stacking direction is set to this layout's own,
        /// such as its full width in TopToBottom.
        /// </summary>
        public bool Fill { get; set; }
        /// <summary>
        /// Gets or sets the Direction along which the controls should
        /// be stacked
        /// </summary>
        /// <returns>A Direction to stack items in</returns>
        public StackLayoutDirection Direction { get; set; } = StackLayoutDirection.TopToBottom;
        public StackLayout(IDrawingProcessor owner) : base(owner)
        {
        }
        public override void LayoutBeforeParent()
        {
            base.LayoutBeforeParent();
            foreach (DrawnControl control in Controls)
            {
                control.LayoutBeforeParent();
            }
            Layout();
        }

        public override void LayoutAfterParent()
        {
            base.LayoutAfterParent();
            // Stacking again after the base pass picks up any size this layout now has, which Fill
            // copies to the children.
            Layout();
            foreach (DrawnControl control in Controls)
            {
                control.LayoutAfterParent();
            }
        }

        private void Layout()
        {
            // Direction values other than these two leave the children where they are.
            if (Direction == StackLayoutDirection.TopToBottom)
                LayoutTopToBottom();
            else if (Direction == StackLayoutDirection.LeftToRight)
                LayoutLeftToRight();
        }

        private void LayoutTopToBottom()
        {
            int maxWidth = 0;
            int cumulativeHeight = 0;
            foreach (DrawnControl control in Controls)
            {
                if (control.Visible == false)
                    continue;
                // Only Y changes, plus width under Fill, and X is kept. Example: visible heights
                // 20 and 30 give Y values 0 and 20, and cumulativeHeight ends at 50.
                Rectangle newBounds = control.RelativeUnscaledBounds;
                newBounds.Y = cumulativeHeight;
                if (Fill)
                    newBounds.Width = RelativeUnscaledBounds.Width;
                control.RelativeUnscaledBounds = newBounds;
                cumulativeHeight += control.RelativeUnscaledBounds.Height;
                maxWidth = Math.Max(maxWidth, control.RelativeUnscaledBounds.Width);
            }
            // The layout becomes as wide as its widest visible child and as tall as their sum.
            // With no visible children it becomes 0 by 0.
            if (AutoSize)
            {
                Rectangle newBounds = RelativeUnscaledBounds;
                newBounds.Width = maxWidth;
                newBounds.Height = cumulativeHeight;
                RelativeUnscaledBounds = newBounds;
            }
        }

        private void LayoutLeftToRight()
        {
            int maxHeight = 0;
            int cumulativeWidth= 0;
            foreach (DrawnControl control in Controls)
            {
                if (control.Visible == false)
                    continue;
                Rectangle newBounds = control.RelativeUnscaledBounds;
                // Mirrors LayoutTopToBottom: X advances by each visible child's width, and Y is
                // kept.
                newBounds.X = cumulativeWidth;
                if (Fill)
                    newBounds.Height = RelativeUnscaledBounds.Height;
                control.RelativeUnscaledBounds = newBounds;
                cumulativeWidth += control.RelativeUnscaledBounds.Width;
                maxHeight = Math.Max(maxHeight, control.RelativeUnscaledBounds.Height);
            }
            if (AutoSize)
            {
                Rectangle newBounds = RelativeUnscaledBounds;
                newBounds.Height = maxHeight;
                newBounds.Width = cumulativeWidth;
                RelativeUnscaledBounds = newBounds;
            }
        }
    }
}
