/*
 * Builds the text by testing the modifier flags in a fixed order (Ctrl, Shift, Alt), then adding
 * the key code, and joining the parts with "+".
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace GarreTix.Common.Gui.Utils
{
    /// <summary>Writes a shortcut as menus show it, such as "Ctrl+Shift+S".</summary>
    public static class ShortcutKeysUtils
    {
        public static string KeysToString(Keys keys)
        {
            var parts = new List<string>();
            if ((keys & Keys.Control) != 0)
                parts.Add("Ctrl");
            if ((keys & Keys.Shift) != 0)
                parts.Add("Shift");
            if ((keys & Keys.Alt) != 0)
                parts.Add("Alt");
            // Masking drops the modifier bits; with no key left, as for Ctrl+Shift alone, only the
            // modifiers are written.
            var key = keys & Keys.KeyCode;
            if (key != Keys.None)
                parts.Add(key >= Keys.D0 && key <= Keys.D9 ? ((char)('0' + (key - Keys.D0))).ToString() : new KeysConverter().ConvertToInvariantString(key));
            return string.Join("+", parts);
        }
    }
}
