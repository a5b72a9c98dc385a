using System;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.Base;

namespace ElleRen.ErrorHandling
{
	/// <summary>
	/// Tells of an error that the program did not expect: its message, and its details (the
	/// exception and what the caller adds) for a report. The user continues or ends the program;
	/// with onlyContinue, continuing is the only choice.
	/// </summary>
	public class ErrorForm : DialogForm
	{
		private readonly Label messageLabel;
		private readonly TextBox detailsTextBox;
		private readonly Button continueButton;
		private readonly Button exitButton;
		private readonly CheckBox silentModeCheckBox;

		public ErrorForm(Exception exception, string information, string title = null, bool onlyContinue = false)
		{
			Text = title ?? "##Title";
			FormBorderStyle = FormBorderStyle.Sizable;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(520, 320);
			MinimizeBox = false;
			MaximizeBox = false;

			messageLabel = new Label { Location = new Point(12, 9), Size = new Size(496, 36), Text = exception?.Message ?? "", Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
			detailsTextBox = new TextBox
			{
				Location = new Point(12, 50), Size = new Size(496, 226), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false,
				Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
				Text = (exception?.ToString() ?? "") + Environment.NewLine + information
			};
			continueButton = new Button { Location = new Point(352, 285), Size = new Size(75, 23), Text = "##Continue", Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.OK };
			exitButton = new Button { Location = new Point(433, 285), Size = new Size(75, 23), Text = "##ExitApplication", Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Abort, Visible = !onlyContinue };
			silentModeCheckBox = new CheckBox { Location = new Point(12, 289), AutoSize = true, Text = "##DoNotShowFurtherErrors", Anchor = AnchorStyles.Bottom | AnchorStyles.Left, Visible = !onlyContinue };
			continueButton.Click += (s, e) => Result = ErrorProcessingType.Continue;
			exitButton.Click += (s, e) => Result = ErrorProcessingType.ExitApplication;
			Controls.AddRange(new Control[] { messageLabel, detailsTextBox, silentModeCheckBox, continueButton, exitButton });
			AcceptButton = continueButton;
			CancelButton = continueButton;
		}

		/// <summary>
		/// What the user chose; a dialog closed otherwise continues.
		/// </summary>
		public ErrorProcessingType Result { get; private set; } = ErrorProcessingType.Continue;

		/// <summary>
		/// Whether the user wants no more of these dialogs in this run (the errors are only logged).
		/// </summary>
		public bool TurnOnSilentMode => silentModeCheckBox.Checked;

		public override string LocalizedFormName => "ErrorForm";
	}
}
