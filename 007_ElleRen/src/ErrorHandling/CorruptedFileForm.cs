/*
 * Shows a fixed-size dialog telling that a project file could not be read. The exception's full
 * text sits below in a read-only, scrollable box for copying into a report.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.Base;

namespace ElleRen.ErrorHandling
{
	/// <summary>
	/// Tells that a project file could not be read, with the reader's error for a report.
	/// </summary>
	public class CorruptedFileForm : DialogForm
	{
		public CorruptedFileForm(Exception exception)
		{
			Text = "##Title";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(460, 240);
			MinimizeBox = false;
			MaximizeBox = false;

			var messageLabel = new Label { Location = new Point(12, 9), Size = new Size(436, 36), Text = "##FileCorrupted" };
			// A null exception leaves the details box empty.
			var detailsTextBox = new TextBox { Location = new Point(12, 50), Size = new Size(436, 146), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Text = exception?.ToString() ?? "" };
			var okButton = new Button { Location = new Point(373, 205), Size = new Size(75, 23), Text = "%%Buttons.OK", DialogResult = DialogResult.OK };
			Controls.AddRange(new Control[] { messageLabel, detailsTextBox, okButton });
			// OK serves as both the accept and the cancel button, so Enter and Escape both close
			// the dialog with DialogResult.OK.
			AcceptButton = okButton;
			CancelButton = okButton;
		}

		public override string LocalizedFormName => "CorruptedFileForm";
	}
}
