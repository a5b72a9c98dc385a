using System.Windows.Forms;

namespace GarreTix.Common.Gui.Utils
{
    /// <summary>Helpers for the menus and tool strips of a window.</summary>
    public static class ToolStripUtils
    {
        /// <summary>Takes the item out of the items of the menu or strip that holds it.</summary>
        public static void Remove(ToolStripItem item)
        {
            item?.Owner?.Items.Remove(item);
        }

        /// <summary>
        /// Clears the shortcut keys that use Ctrl and Alt together (AltGr on many keyboards types
        /// characters with them) from the menu items of every tool strip under the controls.
        /// </summary>
        public static void DisableCtrlAltShortcutKeys(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                if (control is ToolStrip strip)
                    DisableCtrlAltShortcutKeys(strip.Items);
                DisableCtrlAltShortcutKeys(control.Controls);
            }
        }

        private static void DisableCtrlAltShortcutKeys(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                if (item is ToolStripMenuItem menuItem)
                {
                    if ((menuItem.ShortcutKeys & (Keys.Control | Keys.Alt)) == (Keys.Control | Keys.Alt))
                        menuItem.ShortcutKeys = Keys.None;
                    DisableCtrlAltShortcutKeys(menuItem.DropDownItems);
                }
            }
        }
    }
}
