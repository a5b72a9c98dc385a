/*
 * Routes this process's mouse and keyboard messages to the floating menu forms before normal
 * dispatch, using the static state shared through FloatingForm. A button press or release is
 * tested against the bounds of each open menu: outside every menu it closes all menus unless
 * FloatingForm.ShowingMenu is set, and a press inside one sets DoNotCloseNow so closing waits for
 * the release. A left release inside a menu is passed to that form's ProcessMouseUp. While any
 * menu is open, mouse moves go to the form under the cursor and key presses go to MenuForm's
 * top-menu handlers.
 */
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Common.Gui.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace GarreTix.Controls.BetterToolbars
{
    /// <summary>
    /// Global message filter to get around problems with Windows/Winforms not allowing the menu forms to receive focus/clicks/messages if other windows are in the way.
    /// </summary>
    /// <remarks>
    /// Unfortunately this can't work with multi-process applications, since the filter only gets messages from this process.
    /// </remarks>
    public class MenuMessageFilter : IMessageFilter
    {
        const int WM_KEYDOWN = 0x0100,
            WM_KEYUP = 0x0101,
            WM_MOUSEMOVE = 0x0200,
            WM_LBUTTONDOWN = 0x0201,
            WM_LBUTTONUP = 0x0202,
            WM_RBUTTONDOWN = 0x0204,
            WM_RBUTTONUP = 0x0205,
            WM_MBUTTONDOWN = 0x0207,
            WM_MBUTTONUP = 0x0208,
            WM_XBUTTONDOWN = 0x020B,
            WM_XBUTTONUP = 0x020C,
            WM_SYSKEYDOWN = 0x0104,
            WM_CHAR = 0x0102;
        /// <summary>
        /// Bit flags in the wParam of mouse messages that say which buttons are held;
        /// CreateMouseEventArgs reads only these two.
        /// </summary>
        const int MK_LBUTTON = 1,
            MK_RBUTTON = 2;

        private static readonly MenuMessageFilter instance = new MenuMessageFilter();
        public static MenuMessageFilter Instance { get { return instance; } }

        public bool SkipFormActivationAfterDropDownClosing { get; set; }

        /// <summary>
        /// Returning true swallows the message and returning false lets it reach its target window.
        /// Mouse-move and key handling below only runs while at least one menu form is open.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == WM_LBUTTONDOWN ||
                m.Msg == WM_LBUTTONUP ||
                m.Msg == WM_RBUTTONDOWN ||
                m.Msg == WM_RBUTTONUP ||
                m.Msg == WM_MBUTTONDOWN ||
                m.Msg == WM_XBUTTONDOWN ||
                m.Msg == WM_XBUTTONUP ||
                m.Msg == WM_MBUTTONUP)
            {
                Point mouse = System.Windows.Forms.Cursor.Position;
                // The copy lets the loop walk a snapshot rather than the shared collection. The
                // Stack constructor pushes items in enumeration order, so Reverse() below visits
                // forms in the same order as OpenMenuForms itself enumerates.
                Stack<FloatingForm> beetle = FloatingForm.OpenMenuForms == null ? null : new Stack<FloatingForm>(FloatingForm.OpenMenuForms);
                // This counts every button message, so one full click adds two.
                FloatingForm.ClickCounter++;

                if (beetle != null && beetle.Count > 0)
                {
                    bool found = false;
                    FloatingForm foundFormWeClickedOn = null;

                    foreach (FloatingForm form in beetle.Reverse())
                    {
                        // The first form in that order whose screen bounds contain the cursor
                        // wins.
                        if (form.Bounds.Contains(mouse))
                        {
                            foundFormWeClickedOn = form;
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        // If this form isn't supposed to be showing a menu (it has been completely closed)
                        if (!FloatingForm.ShowingMenu)
                        {
                            FloatingForm.CloseAllMenus(null, false);
                        }

                        FloatingForm.DoNotCloseNow = false;
                    }
                    else
                    {
                        // If we have just clicked on a menu!
                        if (m.Msg == WM_LBUTTONDOWN || m.Msg == WM_RBUTTONDOWN || m.Msg == WM_MBUTTONDOWN || m.Msg == WM_XBUTTONDOWN)
                        {
                            // Don't Close Now - we'll wait on the MouseUp.
                            FloatingForm.DoNotCloseNow = true;
                        }
                        else
                        {
                            FloatingForm.DoNotCloseNow = false;
                        }
                    }

                    // Only a left release is forwarded. Returning false still lets the target
                    // window receive it.
                    if (m.Msg == WM_LBUTTONUP && foundFormWeClickedOn != null)
                    {
                        var a2 = CreateMouseEventArgs(foundFormWeClickedOn, m);
                        foundFormWeClickedOn.ProcessMouseUp(a2);
                        return false;
                    }
                }
                else if (FloatingForm.LastClosedMenuContextControl != null)
                {
                    // With no menus open, any button message clears the remembered context
                    // control.
                    FloatingForm.LastClosedMenuContextControl = null;
                }
            }

            if (FloatingForm.OpenMenuForms != null && FloatingForm.OpenMenuForms.Count > 0)
            {
                if (m.Msg == WM_MOUSEMOVE)
                {
                    Point mouse = System.Windows.Forms.Cursor.Position;
                    // The loop has no Reverse() here, so it visits forms in the opposite order to
                    // the click test above.
                    foreach (FloatingForm form in FloatingForm.OpenMenuForms == null ? null : new Stack<FloatingForm>(FloatingForm.OpenMenuForms))
                    {
                        if (form.ContextControl is BetterMenuBar)
                        {
                            BetterMenuBar bmb = form.ContextControl as BetterMenuBar;
                            // While the cursor is over the menu bar that owns an open menu, the
                            // message is passed through untouched so the bar handles it itself.
                            if (bmb.RectangleToScreen(bmb.ClientRectangle).Contains(mouse))
                                return false;
                        }

                        if (form.Bounds.Contains(mouse))
                        {
                            var a2 = CreateMouseEventArgs(form, m);
                            form.ProcessMouseMove(a2);

                            return false;
                        }
                    }

                    // A move outside every menu and menu bar is swallowed, so windows underneath
                    // get no hover while a menu is open.
                    return true;
                }
                
                if (m.Msg == WM_KEYDOWN || m.Msg == WM_KEYUP || m.Msg == WM_SYSKEYDOWN)
                {
                    // wParam holds only the virtual-key code, so the KeyEventArgs carries no
                    // modifier keys.
                    Keys key = (Keys)(int)m.WParam;
                    KeyEventArgs vKeyArgs = new KeyEventArgs(key);

                    if (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN)
                    {
                        if (MenuForm.ProcessTopMenuKeys(vKeyArgs))
                            return true;

                        try
                        {
                            // MAPVK_VK_TO_CHAR gives the key's unshifted character, or 0 if it has
                            // none. Convert.ToChar throws if the value is too large for a char,
                            // and that case ends in the catch.
                            if (MenuForm.ProcessTopMenuKeyPress(new KeyPressEventArgs(Convert.ToChar(Win32.MapVirtualKey((uint)key, (uint)Win32.VirtualKeyMapTypes.MAPVK_VK_TO_CHAR)))))
                                return true;
                            return false;
                        }
                        catch
                        {
                            return false;
                        }
                    }
                    // While a menu is open, every key release is swallowed.
                    return true;
                }

                if (m.Msg == WM_CHAR)
                {
                    if (MenuForm.ProcessTopMenuKeyPress(new KeyPressEventArgs((char)m.WParam)))
                        return true;

                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds client-relative args from the current cursor position minus the control's screen
        /// origin, not from lParam. For example, a cursor at (500,300) over a form whose origin is
        /// at (450,280) gives (50,20). Button state comes from the wParam flags; clicks and wheel
        /// delta are always 0.
        /// </summary>
        private static MouseEventArgs CreateMouseEventArgs(Control control, Message m)
        {
            try
            {
                // A disposed control gets zeroed args without any coordinate conversion being
                // attempted.
                if (control.IsDisposed)
                {
                    return new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0);
                }

                Point mouse = System.Windows.Forms.Cursor.Position;
                Point controlMouse = control.PointToScreen(Point.Empty);
                int x = (mouse.X - controlMouse.X);
                int y = (mouse.Y - controlMouse.Y);
                MouseButtons button = MouseButtons.None;
                if ((m.WParam.ToInt32() & MK_LBUTTON) == MK_LBUTTON)
                    button = button | MouseButtons.Left;
                if ((m.WParam.ToInt32() & MK_RBUTTON) == MK_RBUTTON)
                    button = button | MouseButtons.Right;
                return new MouseEventArgs(button, 0, x, y, 0);
            }
            catch
            {
                // Any failure during conversion gives the same zeroed args.
                return new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0);
            }
        }
    }
}
