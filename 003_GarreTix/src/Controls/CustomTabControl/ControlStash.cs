/*
 * Parks controls in an off-screen panel. Adding them to its collection moves them away from their
 * previous WinForms parent, and the panel keeps the given size.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common;
using GarreTix.Common.Gui;
using GarreTix.Common.Gui.Resizing;

namespace GarreTix.Controls.CustomTabControl
{
    internal class ControlStash : Panel
    {
        public ControlStash(IEnumerable<Control> controls, Rectangle bounds)
        {
            Visible = true;
            Bounds = bounds;
            // Set after Bounds, so the size from bounds is kept while the position moves far
            // off-screen.
            Location = new Point(-10000, -10000);
            PerformLayout();
            SuspendLayout();
            foreach (var control in controls)
            {
                this.Controls.Add(control);
            }
        }

        public void UpdateLayoutByCurrentDpi()
        {
        }

        protected override void OnResize(System.EventArgs eventargs)
        {
            base.OnResize(eventargs);
        }
    }
}
