using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Core.Utils
{
    /// <summary>
    /// A utility class for control.
    /// </summary>
    public static class ControlUtils
    {
        /// <summary>
        /// Gets all controls in a collection recursively.
        /// </summary>
        /// <param name="controls">The input controls.</param>
        /// <returns>All controls.</returns>
        public static List<Control> GetAllControls(System.Collections.IList controls)
        {
            // The result lists each control before its descendants, depth first, in collection
            // order.
            var allControls = new List<Control>();

            // The recursion stops at controls whose Controls collection is empty.
            foreach (Control control in controls)
            {
                allControls.Add(control);

                var childAllControls = GetAllControls(control.Controls);
                allControls.AddRange(childAllControls);
            }

            return allControls;
        }

        /// <summary>
        /// Enumerateses all toolstrip menu items.
        /// </summary>
        /// <param name="toolStrip">The tool strips.</param>
        /// <returns>All toolstrip menu items in an enumerator.</returns>
        public static IEnumerable<ToolStripMenuItem> EnumerateAllToolStripMenuItems(ToolStrip toolStrip)
        {
            // Items that are not ToolStripMenuItem, such as separators, are skipped together with
            // anything beneath them.
            foreach (var item in toolStrip.Items)
            {
                if (item is ToolStripMenuItem)
                {
                    // Each item is yielded before its drop-down items, so callers see parents
                    // ahead of children.
                    yield return (ToolStripMenuItem)item;

                    foreach (var subItem in EnumerateAllToolStripMenuItems((ToolStripMenuItem)item))
                    {
                        yield return subItem;
                    }
                }
            }
        }

        /// <summary>
        /// Gets all toolstrip menu items recursively.
        /// </summary>
        /// <param name="toolStripMenuItem">The input tool strip.</param>
        /// <returns>All toolstrip menu items</returns>
        static IEnumerable<ToolStripMenuItem> EnumerateAllToolStripMenuItems(ToolStripMenuItem toolStripMenuItem)
        {
            // The sequence is lazy, so the drop-down items are read only as the caller enumerates.
            foreach (var item in toolStripMenuItem.DropDownItems)
            {
                if (item is ToolStripMenuItem)
                {
                    yield return (ToolStripMenuItem)item;

                    foreach (var subItem in GetAllToolStripMenuItems((ToolStripMenuItem)item))
                    {
                        yield return subItem;
                    }
                }
            }
        }

        /// <summary>
        /// Gets all toolstrip menu items.
        /// </summary>
        /// <param name="toolStrip">The input toolstrip.</param>
        /// <returns>All toolstrip menu items.</returns>
        public static List<ToolStripMenuItem> GetAllToolStripMenuItems(ToolStrip toolStrip)
        {
            // This builds the full list at once, so later menu changes are not reflected in the
            // result.
            var toolStripMenuItems = new List<ToolStripMenuItem>();

            foreach (var item in toolStrip.Items)
            {
                if (item is ToolStripMenuItem)
                {
                    toolStripMenuItems.Add((ToolStripMenuItem)item);
                    // The overload that takes a ToolStripMenuItem walks that item's DropDownItems
                    // recursively.
                    toolStripMenuItems.AddRange(GetAllToolStripMenuItems((ToolStripMenuItem)item));
                }
            }

            return toolStripMenuItems;
        }

        /// <summary>
        /// Gets all toolstrip menu items recursively.
        /// </summary>
        /// <param name="toolStripMenuItem">The input tool strip.</param>
        /// <returns>All toolstrip menu items</returns>
        static IEnumerable<ToolStripMenuItem> GetAllToolStripMenuItems(ToolStripMenuItem toolStripMenuItem)
        {
            var toolStripMenuItems = new List<ToolStripMenuItem>();

            foreach (var item in toolStripMenuItem.DropDownItems)
            {
                if (item is ToolStripMenuItem)
                {
                    toolStripMenuItems.Add((ToolStripMenuItem)item);
                    toolStripMenuItems.AddRange(GetAllToolStripMenuItems((ToolStripMenuItem)item));
                }
            }

            return toolStripMenuItems;
        }

        /// <summary>
        /// Sets the color of the tool strip split button.
        /// </summary>
        /// <param name="button">The input tool strip split button.</param>
        /// <param name="color">The color.</param>
        public static void SetColorBitmap(this ToolStripSplitButton button, Color color)
        {
            // 16 by 16 pixels is the usual size of a tool strip button image.
            var colorBitmap = new Bitmap(16, 16);
            var g = Graphics.FromImage(colorBitmap);
            g.Clear(color);
            // The border spans pixels 0 through 15, the full edge of the 16-pixel bitmap, because
            // DrawRectangle draws width plus one pixels.
            g.DrawRectangle(Pens.Black, new Rectangle(0, 0, 15, 15));
            // The Graphics is disposed before the bitmap is handed over, but the bitmap itself is
            // kept as the button image.
            g.Dispose();
            button.Image = colorBitmap;
        }

        /// <summary>
        /// Determines whether the specified control is the active control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="type">The type.</param>
        /// <returns>True if the control is the active control; false otherwise.</returns>
        public static bool IsActiveControl(Control control, Type type)
        {
            // Only container controls have an ActiveControl, so any other control gives false.
            if (control is ContainerControl)
            {
                var activeControl = ((ContainerControl)control).ActiveControl;

                // The type must match exactly, so a subclass of the requested type does not match.
                if ((activeControl != null) && (activeControl.GetType() == type))
                {
                    return true;
                }

                // The search follows the chain of active controls through nested containers until
                // one matches or the chain ends.
                return (activeControl is ContainerControl) && IsActiveControl(activeControl, type);
            }

            return false;
        }

        /// <summary>
        /// Determines whether the specified control is the active control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="type">The type.</param>
        /// <returns>The activate control; null if the control is null or no control of the type (type)
        /// can be found in the control specified.</returns>
        public static Control GetActiveControl(Control control, Type type)
        {
            if (control is ContainerControl)
            {
                var activeControl = ((ContainerControl)control).ActiveControl;

                // This uses the same exact-type rule as IsActiveControl.
                if ((activeControl != null) && (activeControl.GetType() == type))
                {
                    return activeControl;
                }

                if (activeControl is ContainerControl)
                {
                    return GetActiveControl(activeControl, type);
                }

                return null;
            }

            return null;
        }

        /// <summary>
        /// Determines whether the caret is on the last line of the TextBox.
        /// </summary>
        /// <param name="textBox">The text box.</param>
        /// <returns>>True if the caret is at the last line; otherwise false.</returns>
        public static bool IsInLastLine(TextBox textBox)
        {
            // Text.Length - 1 is the index of the last character. With empty text it is -1.
            return textBox.GetLineFromCharIndex(textBox.Text.Length - 1) == textBox.GetLineFromCharIndex(textBox.GetFirstCharIndexOfCurrentLine());
        }

        /// <summary>
        /// Determines whether the caret is on the first line of the text box.
        /// </summary>
        /// <param name="textBox">The text box.</param>
        /// <returns>True if the carret is at the first line; otherwise false.</returns>
        public static bool IsInFirstLine(TextBox textBox)
        {
            // This is true whenever the current line starts at character 0, including when the
            // text is empty.
            return textBox.GetFirstCharIndexOfCurrentLine() == 0;
        }

        /// <summary>
        /// Processes the control backspace keydown event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        public static void ProcessControlBackspaceKeyDown(object sender, KeyEventArgs e)
        {
            // KeyData must equal exactly Ctrl+Backspace, so the check fails if Shift or Alt is
            // also held.
            if (e.KeyData == (Keys.Back | Keys.Control))
            {
                // This stops the key press from inserting its own character after the text has
                // been edited here.
                e.SuppressKeyPress = true;

                var textBox = (TextBox)sender;

                // With the caret at the start there is nothing to delete.
                if (textBox.SelectionStart == 0)
                {
                    return;
                }

                // The search starts one character left of the caret, so a space directly before
                // the caret is itself found.
                var currentIndex = textBox.SelectionStart - 1;

                var lastBreakIndex = textBox.Text.LastIndexOf("\r\n", currentIndex);
                var lastSpaceIndex = textBox.Text.LastIndexOf(' ', currentIndex);
                // The nearer of the last line break and the last space marks the start of the
                // word. -1 means neither was found.
                var lastBreakOrSpaceIndex = Math.Max(lastBreakIndex, lastSpaceIndex);

                // With no separator after the first character, everything before the caret is
                // removed. The caret is not moved here.
                if (lastBreakOrSpaceIndex <= 0)
                {
                    textBox.Text = textBox.Text.Substring(textBox.SelectionStart);
                    return;
                }

                var deleteStartIndex = lastBreakOrSpaceIndex;

                // Runs of spaces before the separator are also removed. For example, with "ab
                // cd|" the deletion starts after "ab".
                while (deleteStartIndex > 0 && textBox.Text.Substring(deleteStartIndex - 1, 1) == " ")
                {
                    deleteStartIndex--;
                }

                // Text after the caret is kept. This reads SelectionStart before the Text
                // assignment changes it.
                textBox.Text = textBox.Text.Substring(0, deleteStartIndex) + textBox.Text.Substring(textBox.SelectionStart);
                // The caret is put back where the deleted text began.
                textBox.SelectionStart = deleteStartIndex;
            }
        }

        /// <summary>
        /// Gets whether a control is in any active form.
        /// </summary>
        /// <param name="control">The input control.</param>
        /// <returns>True if the control is in an active form; otherwise false.</returns>
        public static bool IsInActiveForm(this ContainerControl control)
        {
            // A top-level form must be Form.ActiveForm. An MDI child must be its parent's active
            // child, and that parent must be the active form.
            return
            (
                (control.ParentForm != null) &&
                (
                    (control.ParentForm.MdiParent == null) && (Form.ActiveForm == control.ParentForm) ||
                    (control.ParentForm.MdiParent != null) && (control.ParentForm.MdiParent.ActiveMdiChild == control.ParentForm) && (control.ParentForm.MdiParent == Form.ActiveForm)
                )
            );
        }

        /// <summary>
        /// Shows scroll bars for long text.
        /// </summary>
        /// <param name="textBox">The input text box.</param>
        public static void ShowScrollbarForLongText(TextBox textBox)
        {
            // The text is measured at the box width with unlimited height and word wrapping,
            // matching how a text box wraps its lines.
            Size size = TextRenderer.MeasureText(textBox.Text, textBox.Font, new Size(textBox.Width, int.MaxValue), TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl);

            try
            {
                // The vertical scroll bar is shown only when the wrapped text is taller than the
                // box.
                textBox.ScrollBars = size.Height > textBox.Height ? ScrollBars.Vertical : ScrollBars.None;
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }
        }
        
        /// <summary>
        /// Returns a signed scroll step for one wheel event. It is negative for wheel up, when
        /// Delta is greater than 0, and positive otherwise.
        /// </summary>
        public static int GetSystemMouseWheelScrollAmount(ScrollBar scrollBar, MouseEventArgs e)
        {
            int amount = 0;

            int wheelScrollLines = SystemInformation.MouseWheelScrollLines;

            // A setting of zero or less, including the "one screen at a time" setting, falls back
            // to LargeChange.
            if (wheelScrollLines > 0)
            {
                if (e.Delta > 0)
                {
                    // For example, with SmallChange 1 and three lines per notch, wheel up gives
                    // -3. Only the sign of Delta is used, not its size.
                    amount = -scrollBar.SmallChange * wheelScrollLines;
                }
                else
                {
                    amount = scrollBar.SmallChange * wheelScrollLines;
                }
            }
            else
            {
                if (e.Delta > 0)
                {
                    amount = -scrollBar.LargeChange;
                }
                else
                {
                    amount = scrollBar.LargeChange;
                }
            }

            return amount;
        }
        
        public static void DoSystemMouseWheelScroll(ScrollBar scrollBar, MouseEventArgs e)
        {
            int amount = GetSystemMouseWheelScrollAmount(scrollBar, e);
            // The result is clamped to Minimum through Maximum. It can reach Maximum, which is
            // beyond what the user can reach by dragging when LargeChange is more than 1.
            scrollBar.Value = Math.Min(Math.Max(scrollBar.Value + amount, scrollBar.Minimum), scrollBar.Maximum);
        }
    }
}
