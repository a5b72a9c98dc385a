using System.Drawing;
using System.Windows.Forms;

namespace GarreTix.Controls
{
    /// <summary>
    /// Fits what a control shows to the zoom of the forms and to the control's screen DPI.
    /// </summary>
    public class Resizer
    {
        private readonly Control control;

        public Resizer(Control control)
        {
            this.control = control;
        }

        /// <summary>The zoom of the forms (1 is 100 %).</summary>
        public float Zoom { get; set; } = 1f;

        /// <summary>
        /// Scales a drop-down that the control opens, and what it hosts, by the zoom at the
        /// control's DPI (96 is 100 %).
        /// </summary>
        public void ResizeDropDown(ToolStripDropDown dropDown)
        {
            float factor = Zoom * control.DeviceDpi / 96f;
            if (factor == 1f) return;
            Size size = new Size((int)(dropDown.Width * factor), (int)(dropDown.Height * factor));
            dropDown.MinimumSize = dropDown.MaximumSize = size;
            foreach (ToolStripItem item in dropDown.Items)
            {
                if (item is ToolStripControlHost host)
                {
                    host.Control.MinimumSize = host.Control.MaximumSize = Size.Empty;
                    host.Control.Scale(new SizeF(factor, factor));
                }
            }
            dropDown.Size = size;
        }
    }
}
