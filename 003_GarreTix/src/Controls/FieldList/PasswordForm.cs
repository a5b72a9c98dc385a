using System.ComponentModel;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Localization;

namespace GarreTix.Controls.FieldList;

/// <summary>
/// Password form.
/// </summary>
/// <seealso cref="DialogForm" />
public partial class PasswordForm : DialogForm
{
	/// <summary>
	/// Gets the password.
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public string Password { get; private set; }

	/// <summary>
	/// Initializes a new instance of the <see cref="PasswordForm"/> class.
	/// </summary>
	public PasswordForm()
	{
		// Required for Windows Form Designer support
		InitializeComponent();

		// Runs after InitializeComponent so that scaling and theming apply to the controls it
		// created.
		InitializeScalingAndTheme();

		// Width may range from 200 to 5000, while height is held between 208 and 228.
		SetMinimumSize(200, 208);
		SetMaximumSize(5000, 228);
	}

	/// <summary>
	/// The form with the current password filled in (both boxes).
	/// </summary>
	public PasswordForm(string password) : this()
	{
		passwordTextBox.Text = passwordConfirmationTextBox.Text = password ?? "";
	}

	private void ShowPasswordCheckBox_CheckedChanged(object sender, System.EventArgs e)
	{
		passwordConfirmationTextBox.Visible = !showPasswordCheckBox.Checked;
		passwordConfirmationLabel.Visible = !showPasswordCheckBox.Checked;
		passwordTextBox.UseSystemPasswordChar = !showPasswordCheckBox.Checked;
	}

	private void OkButton_Click(object sender, System.EventArgs e)
	{
		// Assigned before validation, but the caller reads it only after OK closes the dialog.
		Password = passwordTextBox.Text;

		// Whitespace-only passwords are rejected as well as empty ones.
		if (string.IsNullOrWhiteSpace(Password))
		{
			Localizer.Instance.ShowLocalizedMessageBox("PasswordCannotBeEmpty", MessageBoxButtons.OK, MessageBoxIcon.Information);
			// Resetting to None keeps the dialog open, because okButton would otherwise close it
			// with OK.
			DialogResult = DialogResult.None;
			return;
		}

		if (passwordTextBox.Text != passwordConfirmationTextBox.Text)
		{
			Localizer.Instance.ShowLocalizedMessageBox("WrongConfirmPassword", MessageBoxButtons.OK, MessageBoxIcon.Information);
			DialogResult = DialogResult.None;
			return;
		}
	}
}
