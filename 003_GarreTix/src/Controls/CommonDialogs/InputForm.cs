using GarreTix.Localization;

namespace GarreTix.Controls.CommonDialogs
{
    /// <summary>
    /// Asks the user for one line of text: a caption, a label, a text box and OK and Cancel.
    /// </summary>
    public class InputForm : Form
    {
        private readonly Label label = new() { AutoSize = true, Location = new Point(12, 12) };
        private readonly TextBox textBox = new() { Location = new Point(12, 34), Width = 296, Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top };

        public InputForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(320, 100);
            var ok = new Button { Text = Localizer.Instance.GetGlobalLocalized("Buttons.OK"), DialogResult = DialogResult.OK, Location = new Point(152, 66) };
            var cancel = new Button { Text = Localizer.Instance.GetGlobalLocalized("Buttons.Cancel"), DialogResult = DialogResult.Cancel, Location = new Point(233, 66) };
            Controls.AddRange(new Control[] { label, textBox, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string Label { get => label.Text; set => label.Text = value; }

        public string Value { get => textBox.Text; set => textBox.Text = value; }

        /// <summary>
        /// Shows the box with its caption and label localized for the owner window (or globally);
        /// gives the text entered, or null when the user cancels.
        /// </summary>
        public static string ShowLocalizedInputBox(IWin32Window owner, string captionKey, string labelKey, string defaultValue = "")
        {
            return ShowLocalizedInputBox(owner, owner as ILocalizable, captionKey, labelKey, defaultValue);
        }

        /// <summary>
        /// As above, the caption and label localized for the given localizable (a control inside the owner window), or globally when it is null.
        /// </summary>
        public static string ShowLocalizedInputBox(IWin32Window owner, ILocalizable localized, string captionKey, string labelKey, string defaultValue = "")
        {
            string Localize(string key) => localized != null
                ? Localizer.Instance.GetLocalizer(localized).Get(key, true)
                : Localizer.Instance.GetGlobalLocalized(key);
            using var form = new InputForm { Text = Localize(captionKey), Label = Localize(labelKey), Value = defaultValue ?? "" };
            return form.ShowDialog(owner) == DialogResult.OK ? form.Value : null;
        }
    }
}
