using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core;
using ElleRen.Core.Licensing;

namespace ElleRen.Dialogs
{
    /// <summary>
    /// The choice among the team server's floating licences when it offers several editions: each
    /// licence type with the number of licences free; SelectedEdition is the edition of the one
    /// chosen. It only chooses: the server decides whether a licence is handed out.
    /// </summary>
    public class FloatingLicenseEditionChoiceForm : DialogForm
    {
        private readonly ListBox licensesListBox = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly Button okButton = new Button { Name = "okButton", Text = "%%Buttons.OK", DialogResult = DialogResult.OK, Enabled = false };
        private readonly Button cancelButton = new Button { Name = "cancelButton", Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel };

        /// <param name="availableLicenses">The free licences by licence type name, as the server lists them.</param>
        public FloatingLicenseEditionChoiceForm(IDictionary<string, int> availableLicenses)
        {
            foreach (var license in (availableLicenses ?? new Dictionary<string, int>()).Where(x => x.Value > 0))
            {
                if (Enum.TryParse(license.Key, true, out LicenseType licenseType))
                    licensesListBox.Items.Add(new EditionItem(ApplicationInfo.ConvertLicenseTypeToEdition(licenseType), license.Value));
            }
            licensesListBox.SelectedIndexChanged += (s, e) => okButton.Enabled = licensesListBox.SelectedItem != null;
            licensesListBox.DoubleClick += (s, e) =>
            {
                if (licensesListBox.SelectedItem != null)
                    DialogResult = DialogResult.OK;
            };
            Controls.Add(licensesListBox);
            AddDialogButtons(okButton, cancelButton);
            ClientSize = new System.Drawing.Size(320, 240);
            Text = "##FloatingLicenseEditionChoice";
            InitializeScalingAndTheme();
        }

        public override string LocalizedFormName => "FloatingLicenseEditionChoice";

        public ApplicationEdition SelectedEdition => (licensesListBox.SelectedItem as EditionItem)?.Edition ?? ApplicationEdition.NotChosen;

        private sealed class EditionItem
        {
            public EditionItem(ApplicationEdition edition, int freeCount)
            {
                Edition = edition;
                FreeCount = freeCount;
            }

            public ApplicationEdition Edition { get; }

            public int FreeCount { get; }

            public override string ToString() => Edition + " (" + FreeCount + ")";
        }
    }
}
