/*
 * A drop-down that hosts a DashStylePopup through a ToolStripControlHost. It fixes its size to the
 * content's size plus one pixel and raises DashStyleChanged with the content's selection when a
 * clicked style closes it.
 */
#region Using

using System;

using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using ElleRen.Core.Projecting;

#endregion /Using

namespace ElleRen.Controls.DashStylePicker
{
    internal class PopupWindow : ToolStripDropDown
    {
        private ToolStripControlHost host;
        private DashStylePopup content;

        public event DashStyleChangedHandler DashStyleChanged;



        public CustomDashStyle SelectedDashStyle
        {
            get { return content.SelectedDashStyle; }
        }


        public PopupWindow(DashStylePopup content)
        {
            if (content == null)
            {
                throw new ArgumentNullException("content");
            }

            this.content = content;
            this.AutoSize = false;
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;

            this.host = new ToolStripControlHost(content);
            this.host.Padding = this.host.Margin = this.Margin = this.Padding = Padding.Empty;

            // The content's original MinimumSize is read here, before the next line replaces it
            // with the content's current size.
            this.MinimumSize = content.MinimumSize;
            content.MinimumSize = content.Size;

            this.MaximumSize = new Size(content.Size.Width + 1, content.Size.Height + 1);
            content.MaximumSize = new Size(content.Size.Width + 1, content.Size.Height + 1);

            this.Size = new Size(content.Size.Width + 1, content.Size.Height + 1);
            content.Location = Point.Empty;
            Items.Add(this.host);
        }


        protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
        {
            // Closing for any other reason, such as a click outside, raises nothing, so the
            // earlier style stays in effect.
            if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
            {
                if (DashStyleChanged != null)
                {
                    DashStyleChanged(this, new DashStyleChangeArgs(this.SelectedDashStyle));
                }
            }
        }

    }

}
