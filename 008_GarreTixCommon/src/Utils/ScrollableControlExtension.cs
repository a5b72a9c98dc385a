using System.Windows.Forms;

namespace GarreTix.Common.Utils
{
    /// <summary>Implements "ScrollDown" and "ScrollUp" extension methods to the <b>ScrollableControl</b> class without having to implement the
    /// original class.</summary>
    public static class ScrollableControlExtension
    {
        /// <summary>Scroll to bottom of given ScrollableControl.</summary>
        /// <param name="p"> The ScrollableControl that has to be scrolled.</param>
        public static void ScrollToBottom(this ScrollableControl p)
        {
            // A temporary control docked at the bottom sits at the very end of the scrollable
            // area, so scrolling it into view reaches the bottom.
            using (Control c = new Control { Parent = p, Dock = DockStyle.Bottom })
            {
                p.ScrollControlIntoView(c);
                // The control is detached before disposal so the panel's layout no longer includes
                // the helper control.
                c.Parent = null;
            }
        }

        /// <summary>Scroll the given ScrollableControl down.</summary>
        /// <param name="p"> The ScrollableControl that has to be scrolled.</param>
        /// <param name="pos">The distance in pixels below the visible area.</param>
        public static void ScrollDown(this ScrollableControl p, int pos)
        {
            // A 1-pixel control placed pos pixels below the visible client area makes the view
            // scroll down by about that amount.
            using (Control c = new Control { Parent = p, Height = 1, Top = p.ClientSize.Height + pos })
            {
                p.ScrollControlIntoView(c);
            }
        }

        /// <summary>Scroll the given ScrollableControl up.</summary>
        /// <param name="p"> The ScrollableControl that has to be scrolled.</param>
        /// <param name="pos">The distance in pixels above the visible area.</param>
        public static void ScrollUp(this ScrollableControl p, int pos)
        {
            // A negative Top puts the helper control pos pixels above the visible area, which
            // pulls the view up.
            using (Control c = new Control { Parent = p, Height = 1, Top = -pos })
            {
                p.ScrollControlIntoView(c);
            }
        }
    }
}
