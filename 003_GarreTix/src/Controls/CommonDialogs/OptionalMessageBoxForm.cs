/*
 * Builds an auto-sizing dialog with a message, a "Do not show again" check box and the buttons
 * that MessageBoxButtons asks for. ShowLocalizedMessageBox shows it and remembers every option
 * name whose box was ticked in a static set. Later calls with that name return defaultResult
 * without showing anything. The message is localized for the owner when it is ILocalizable, else
 * globally; the check box and buttons are always localized globally.
 */
using System.Collections.Generic;
using GarreTix.Localization;

namespace GarreTix.Controls.CommonDialogs
{
    /// <summary>
    /// A message box with a "Do not show again" check box. Once the user ticks it, the same
    /// question (named by its option name) is answered with the default result without asking.
    /// </summary>
    public class OptionalMessageBoxForm : Form
    {
        /// <summary>
        /// Shared by every call and held in memory for the life of the process.
        /// </summary>
        private static readonly HashSet<string> suppressedOptions = new();
        private readonly CheckBox doNotShowAgain = new() { AutoSize = true };

        private OptionalMessageBoxForm(string caption, string message, MessageBoxIcon icon, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            var layout = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(12) };
            var label = new Label { Text = message, AutoSize = true, MaximumSize = new Size(420, 0), Margin = new Padding(0, 0, 0, 12) };
            doNotShowAgain.Text = Localizer.Instance.GetGlobalLocalized("Strings.DoNotShowAgain");
            var buttonPanel = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Anchor = AnchorStyles.Right };
            // Any other buttons value falls back to a single OK button.
            var results = buttons switch
            {
                MessageBoxButtons.YesNo => new[] { DialogResult.Yes, DialogResult.No },
                MessageBoxButtons.YesNoCancel => new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel },
                MessageBoxButtons.OKCancel => new[] { DialogResult.OK, DialogResult.Cancel },
                _ => new[] { DialogResult.OK },
            };
            var created = new List<Button>();
            // The panel flows right to left, so adding in reverse shows the buttons left to right
            // in results order. Inserting at 0 keeps created in that order too: Yes, No, Cancel.
            foreach (var result in Enumerable.Reverse(results))
            {
                // The key is built from the result's name, for example "Buttons.Yes".
                var button = new Button { Text = Localizer.Instance.GetGlobalLocalized("Buttons." + result), DialogResult = result };
                buttonPanel.Controls.Add(button);
                created.Insert(0, button);
            }
            // Button2 and Button3 map to indexes 1 and 2; with OKCancel, Button3 clamps to index
            // 1, the Cancel button.
            int defaultIndex = defaultButton switch { MessageBoxDefaultButton.Button2 => 1, MessageBoxDefaultButton.Button3 => 2, _ => 0 };
            AcceptButton = created[Math.Min(defaultIndex, created.Count - 1)];
            // Cancel is always the last result, so Esc maps to the last button.
            if (results.Contains(DialogResult.Cancel))
                CancelButton = created[created.Count - 1];
            layout.Controls.AddRange(new Control[] { label, doNotShowAgain, buttonPanel });
            Controls.Add(layout);
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // Error and Warning get their system icons in the title bar; any other icon, Question
            // included, shows the Information icon.
            if (icon != MessageBoxIcon.None)
                Icon = icon == MessageBoxIcon.Error ? SystemIcons.Error : icon == MessageBoxIcon.Warning ? SystemIcons.Warning : SystemIcons.Information;
        }

        /// <summary>
        /// Asks the question localized for the owner window; an option the user has turned off
        /// gives defaultResult at once.
        /// </summary>
        public static DialogResult ShowLocalizedMessageBox(IWin32Window owner, string messageKey, MessageBoxIcon icon, MessageBoxButtons buttons,
            MessageBoxDefaultButton defaultButton, string optionName, DialogResult defaultResult)
        {
            // A suppressed option returns before anything is localized or created.
            if (suppressedOptions.Contains(optionName))
                return defaultResult;
            string Localize(string key) => owner is ILocalizable localizable
                ? Localizer.Instance.GetLocalizer(localizable).Get(key, true)
                : Localizer.Instance.GetGlobalLocalized(key);
            // The caption is the owner form's title, or the product name when the owner is not a
            // Form.
            using var form = new OptionalMessageBoxForm((owner as Form)?.Text ?? Application.ProductName, Localize(messageKey), icon, buttons, defaultButton);
            var result = form.ShowDialog(owner);
            // The tick is recorded whichever button closed the dialog, Cancel included; later
            // calls then give defaultResult, not the answer given now.
            if (form.doNotShowAgain.Checked)
                suppressedOptions.Add(optionName);
            return result;
        }
    }
}
