using GarreTix.Common.Gui.Utils;

namespace GarreTix.Controls.ShortcutKeys
{
    /// <summary>
    /// A text box that records the key combination pressed in it instead of typed text: a key
    /// with its modifiers becomes ShortcutKeys and is shown as text; Back or Delete alone clears it.
    /// </summary>
    public class ShortcutKeysBox : TextBox
    {
        private Keys shortcutKeys = Keys.None;

        public event EventHandler ShortcutKeysChanged;

        public Keys ShortcutKeys
        {
            get => shortcutKeys;
            set
            {
                shortcutKeys = value;
                Text = value == Keys.None ? "" : ShortcutKeysUtils.KeysToString(value);
                ShortcutKeysChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override bool IsInputKey(Keys keyData) => true;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            e.SuppressKeyPress = true;
            e.Handled = true;
            Keys key = e.KeyCode;
            if (key == Keys.ControlKey || key == Keys.ShiftKey || key == Keys.Menu || key == Keys.LWin || key == Keys.RWin)
                return;
            if ((key == Keys.Back || key == Keys.Delete) && e.Modifiers == Keys.None)
                ShortcutKeys = Keys.None;
            else
                ShortcutKeys = key | e.Modifiers;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            e.Handled = true;
        }
    }
}
