/*
 * Gives windows rounded Windows 11 corners through the DWM window attribute API, and does nothing
 * on builds below 22000. Plain controls are rounded at once. For a drop-down menu, and for the
 * drop-downs of menu items, split buttons and drop-down buttons on a strip, the handler subscribes
 * to the opening events and rounds each drop-down just before it shows. A static set of handles
 * shared by every call lets each handle receive the attribute at most once.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GarreTix.Controls.WindowsStyles
{
    public class Win11Styles
    {
        /// <summary>
        /// Handles that have already received the corner preference; entries are never removed.
        /// </summary>
        private static HashSet<IntPtr> alreadyApplied = new HashSet<IntPtr>();

        /// <summary>
        /// pvAttribute is passed by reference, and cbAttribute gives its size in bytes.
        /// </summary>
        [DllImport("dwmapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern long DwmSetWindowAttribute(IntPtr hwnd, DWMWINDOWATTRIBUTE attribute, ref DWM_WINDOW_CORNER_PREFERENCE pvAttribute, uint cbAttribute);

        public static void SetRoundBorders(Control control)
        {
            if (control == null)
                return;

            //Version 22000 == Windows 11.  Don't try to do round borders in anything else
            if (Environment.OSVersion.Version.Build < 22000)
                return;

            // A drop-down menu is rounded when it opens, not right away.
            ToolStripDropDownMenu menu = control as ToolStripDropDownMenu;
            if (menu != null)
                menu.Opening += Menu_Opening;
            else
                SetRoundBordersNow(control);

            // This runs in both branches: a drop-down menu is also a ToolStrip, so its own items
            // are hooked as well.
            ToolStrip ts = control as ToolStrip;
            if (ts != null)
            {
                // Calling this again on the same strip adds the handlers again, but the handle set
                // stops the attribute from being applied twice.
                foreach (var item in ts.Items)
                {
                    ToolStripMenuItem tsmi = item as ToolStripMenuItem;
                    if (tsmi != null)
                    {
                        tsmi.DropDownOpening += MenuItem_DropDownOpening;
                    }
                    else
                    {
                        ToolStripSplitButton tssb = item as ToolStripSplitButton;
                        if (tssb != null)
                        {
                            tssb.DropDownOpening += MenuItem_DropDownOpening;
                        }
                        else
                        {
                            ToolStripDropDownButton tsddb = item as ToolStripDropDownButton;
                            if (tsddb != null)
                            {
                                tsddb.DropDownOpening += MenuItem_DropDownOpening;
                            }
                            else
                            {
                                ToolStrip subTS = item as ToolStrip;
                                if (subTS != null)
                                    SetRoundBorders(subTS);
                            }
                        }
                    }
                }
            }
        }

        private static void SetRoundBordersNow(Control control)
        {
            // Reading Handle creates the window handle if it does not exist yet.
            if (alreadyApplied.Contains(control.Handle))
                return;

            alreadyApplied.Add(control.Handle);
            var pvattribute = DWM_WINDOW_CORNER_PREFERENCE.DWMWCP_ROUND;
            Win11Styles.DwmSetWindowAttribute(control.Handle, DWMWINDOWATTRIBUTE.DWMWA_WINDOW_CORNER_PREFERENCE, ref pvattribute, sizeof(uint));
        }

        private static void Menu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ToolStripDropDownMenu tsddm = sender as ToolStripDropDownMenu;
            if (tsddm == null)
                return;

            SetRoundBordersNow(tsddm);
        }

        /// <summary>
        /// One handler serves three item types; it rounds whichever drop-down the sender has and
        /// ignores null drop-downs and other senders.
        /// </summary>
        private static void MenuItem_DropDownOpening(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
            if (tsmi != null)
            {
                if (tsmi.DropDown != null)
                    SetRoundBordersNow(tsmi.DropDown);
                return;
            }

            ToolStripSplitButton tgsb = sender as ToolStripSplitButton;
            if (tgsb != null)
            {
                if (tgsb.DropDown != null)
                    SetRoundBordersNow(tgsb.DropDown);
                return;
            }

            ToolStripDropDownButton tsddb = sender as ToolStripDropDownButton;
            if (tsddb != null && tsddb.DropDown != null)
                SetRoundBordersNow(tsddb.DropDown);
        }
    }
}
