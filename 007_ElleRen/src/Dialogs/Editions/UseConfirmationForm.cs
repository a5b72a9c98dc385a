/*
 * Shows two radio buttons for non-commercial or commercial use, set from the stored
 * IsCommercialUse setting, and writes the choice back to that setting only when OK is clicked.
 */
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.Base;

namespace ElleRen.Dialogs
{
	/// <summary>
	/// Asks whether the Standard edition is used commercially (which starts its evaluation) or not;
	/// OK keeps the answer in the settings.
	/// </summary>
	public class UseConfirmationForm : DialogForm
	{
		/// <summary>
		/// Kept as a field for the OK handler; the non-commercial choice is read as this button
		/// being unchecked.
		/// </summary>
		private readonly RadioButton commercialRadioButton;

		public UseConfirmationForm()
		{
			Text = "##Title";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MinimizeBox = false;
			MaximizeBox = false;
			ClientSize = new Size(360, 130);

			var questionLabel = new Label { Location = new Point(12, 9), AutoSize = true, Text = "##ChooseUse" };
			// Both radio buttons sit directly on the form, so checking one clears the other.
			var nonCommercialRadioButton = new RadioButton { Location = new Point(15, 35), AutoSize = true, Text = "##NonCommercialUse", Checked = !ElleRen.Properties.Settings.Default.IsCommercialUse };
			commercialRadioButton = new RadioButton { Location = new Point(15, 61), AutoSize = true, Text = "##CommercialUse", Checked = ElleRen.Properties.Settings.Default.IsCommercialUse };
			var okButton = new Button { Location = new Point(192, 97), Size = new Size(75, 23), Text = "%%Buttons.OK", DialogResult = DialogResult.OK };
			var cancelButton = new Button { Location = new Point(273, 97), Size = new Size(75, 23), Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel };
			// Enter also goes through this click, because OK is the accept button; Cancel, Escape
			// or closing the window leave the setting as it was.
			okButton.Click += (s, e) => ElleRen.Properties.Settings.Default.IsCommercialUse = commercialRadioButton.Checked;
			Controls.AddRange(new Control[] { questionLabel, nonCommercialRadioButton, commercialRadioButton, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		public override string LocalizedFormName => "UseConfirmationForm";
	}
}
