using System;
using System.Windows.Forms;

namespace GarreTix.Common.Gui.Scrollable
{
    /// <summary>
    /// Sends the mouse wheel to the scrollable control under the mouse instead of the focused one.
    /// Controls report the mouse entering and leaving them; while the mouse is over one that is
    /// IGlobalScrollable, wheel messages go to its ProcessMouseWheel.
    /// </summary>
    public class ScrollMessageFilter : IMessageFilter
    {
        private const int WM_MOUSEWHEEL = 0x020A;
        private static ScrollMessageFilter instance;
        private Control current;

        public static ScrollMessageFilter Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ScrollMessageFilter();
                    Application.AddMessageFilter(instance);
                }
                return instance;
            }
        }

        /// <summary>The control that the wheel scrolls now, or null.</summary>
        public Control ActiveControl => current;

        public void EnterControl(Control control)
        {
            current = control;
        }

        public void LeaveControl(Control control)
        {
            if (current == control)
                current = null;
        }

        /// <summary>
        /// Moves the scroll bar three small steps per wheel notch, within its range; with
        /// invert the wheel moves it the other way.
        /// </summary>
        public void ScrollWith(Control control, IScrollBar scrollBar, MouseEventArgs e, bool invert)
        {
            if (scrollBar == null || e.Delta == 0)
                return;
            int steps = e.Delta / 120 == 0 ? Math.Sign(e.Delta) : e.Delta / 120;
            int change = steps * 3 * Math.Max(1, scrollBar.SmallChange) * (invert ? 1 : -1);
            int maximum = Math.Max(scrollBar.Minimum, scrollBar.Maximum - scrollBar.LargeChange + 1);
            scrollBar.Value = Math.Max(scrollBar.Minimum, Math.Min(maximum, scrollBar.Value + change));
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg != WM_MOUSEWHEEL || current is not IGlobalScrollable scrollable || current.IsDisposed || !current.Visible)
                return false;
            int delta = (short)(m.WParam.ToInt64() >> 16);
            var position = current.PointToClient(Control.MousePosition);
            scrollable.ProcessMouseWheel(new MouseEventArgs(Control.MouseButtons, 0, position.X, position.Y, delta));
            return true;
        }
    }
}
