/*
 * Offers two radio buttons and a checkbox, with the starting option taken from the
 * PasteDialogChoice setting. Only OK writes the chosen PasteType back to that setting and turns
 * ShowPasteDialog off when the box is ticked. Cancel leaves the settings and Result untouched, so
 * Result keeps its default value.
 */
using System.Windows.Forms;
using GarreTix.Controls.Base;
using AppSettings = ElleRen.Properties.Settings;

namespace ElleRen.Dialogs.Clipboard
{
    /// <summary>
    /// Asks how copied items are pasted: as new instances of the elements they show, or as
    /// independent copies. The choice starts from the last one and is kept for the next paste;
    /// "don't ask again" turns the question off.
    /// </summary>
    public class PasteForm : DialogForm
    {
        private readonly RadioButton instanceRadioButton = new RadioButton { Name = "instanceRadioButton", Text = "Paste as instances of the existing elements", AutoSize = true };
        private readonly RadioButton copyRadioButton = new RadioButton { Name = "copyRadioButton", Text = "Paste as independent copies", AutoSize = true };
        private readonly CheckBox dontAskCheckBox = new CheckBox { Name = "dontAskCheckBox", Text = "Don't ask again", AutoSize = true };

        /// <summary>
        /// Set only in the OK handler, so it carries a choice only after the dialog returned OK.
        /// </summary>
        public PasteType Result { get; private set; }

        public override string LocalizedFormName
        {
            get { return "PasteForm"; }
        }

        public PasteForm()
        {
            var okButton = new Button { Name = "okButton", Text = "%%Buttons.OK", DialogResult = DialogResult.OK };
            var cancelButton = new Button { Name = "cancelButton", Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel };
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(10) };
            panel.Controls.Add(instanceRadioButton);
            panel.Controls.Add(copyRadioButton);
            panel.Controls.Add(dontAskCheckBox);
            Controls.Add(panel);
            AddDialogButtons(okButton, cancelButton);
            ClientSize = new System.Drawing.Size(360, 150);
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "PasteForm";
            // Any stored choice other than PasteCopy, including PasteInstance, starts with the
            // instance option checked.
            bool copy = AppSettings.Default.PasteDialogChoice == PasteType.PasteCopy;
            copyRadioButton.Checked = copy;
            instanceRadioButton.Checked = !copy;
            // The Click handler runs before the OK result closes the form, so Result and the
            // settings are already updated when ShowDialog returns.
            okButton.Click += (s, e) =>
            {
                Result = copyRadioButton.Checked ? PasteType.PasteCopy : PasteType.PasteInstance;
                AppSettings.Default.PasteDialogChoice = Result;
                // An unticked box never turns the question back on; it leaves ShowPasteDialog as
                // it was.
                if (dontAskCheckBox.Checked)
                    AppSettings.Default.ShowPasteDialog = false;
            };
            InitializeScalingAndTheme();
        }
    }
}
