/*
 * Removes the sunken border from a form's MDI client area. It clears the border style bit and the
 * client-edge extended style bit through the window-long calls, then nudges the client's width.
 */
using System;
using System.Windows.Forms;
using ElleRen.Common.Gui.Utils;

namespace ElleRen.Core.Utils
{
    public static class MdiFormUtils
    {
        private const int GWL_STYLE = -16;
        private const int GWL_EXSTYLE = -20;
        private const int WS_BORDER = 0x00800000;
        private const int WS_EX_CLIENTEDGE = 0x00000200;

        public static void RemoveMdiBorders(this Form form)
        {
            // Any exception raised inside is caught and ignored, so the method never throws to its
            // caller.
            try
            {
                MdiClient mdiClient = null;

                // Only the first MdiClient among the form's direct controls is changed; a form
                // without one is left untouched.
                for (int i = 0; i < form.Controls.Count; i++)
                {
                    mdiClient = form.Controls[i] as MdiClient;
                    if (mdiClient != null)
                    {
                        int lStyle = Win32.GetWindowLong(mdiClient.Handle, GWL_STYLE);
                        int lExtendedStyle = Win32.GetWindowLong(mdiClient.Handle, GWL_EXSTYLE);

                        lStyle &= ~WS_BORDER;
                        lExtendedStyle &= ~WS_EX_CLIENTEDGE;

                        Win32.SetWindowLong(mdiClient.Handle, GWL_STYLE, lStyle);
                        Win32.SetWindowLong(mdiClient.Handle, GWL_EXSTYLE, lExtendedStyle);

                        // Resizing by one pixel after the style writes makes the client go through
                        // a size change with the new styles already in place.
                        mdiClient.Width = mdiClient.Width + 1;
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
