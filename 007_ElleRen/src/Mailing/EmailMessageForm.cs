/*
 * Lets the user write a mail that carries the open project. The constructor fills the sender from
 * the stored server user name, the subject from the project name, and the body with two blank
 * lines before the signature. Send writes the project into a fresh temporary folder and sends it
 * through SmtpClient with the stored host, port, SSL flag and credentials. A failure shows a
 * message and keeps the dialog open.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using GarreTix.Controls.Base;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Properties;

namespace ElleRen.Mailing
{
	/// <summary>
	/// Writes a copy of the project and sends it as an attachment through the SMTP server that the
	/// email settings name (host, port, SSL, user and the stored encrypted password).
	/// </summary>
	public class EmailMessageForm : DialogForm
	{
		private readonly Project project;
		private TextBox fromTextBox;
		private TextBox toTextBox;
		private TextBox subjectTextBox;
		private TextBox bodyTextBox;

		public override string LocalizedFormName => "EmailMessageForm";

		public EmailMessageForm(Project project)
		{
			this.project = project;
			InitializeComponent();
			InitializeScalingAndTheme();
			ApplyLocalization();
			fromTextBox.Text = Settings.Default.EmailServerUserName;
			subjectTextBox.Text = project.Name;
			bodyTextBox.Text = Environment.NewLine + Environment.NewLine + Settings.Default.EmailSignature;
		}

		/// <summary>
		/// The attachment: the project written into a new folder under the temporary Mail folder,
		/// named after the project.
		/// </summary>
		private string WriteProjectCopy()
		{
			var writer = new SimXmlWriter(project, ImageSaveType.Filename);
			writer.EmbedCustomDiagrams = Settings.Default.EmbedCustomDiagrams;
			writer.ModifyProjectFileSettings = false;
			// Each send gets a new GUID folder, so files of the same project name from earlier
			// sends stay apart. The file name is the project name passed through
			// GetCorrectFileName, with the .simp extension.
			string folder = Path.Combine(ApplicationPaths.Instance.TempPath, "Mail", Guid.NewGuid().ToString("N", CultureInfo.InvariantCulture));
			Directory.CreateDirectory(folder);
			string file = Path.Combine(folder, IOUtils.GetCorrectFileName(project.Name) + ".simp");
			writer.Save(file);
			return file;
		}

		private void SendButton_Click(object sender, EventArgs e)
		{
			var settings = Settings.Default;
			try
			{
				// The addresses are trimmed of spaces. MailMessage throws FormatException on a
				// malformed address and ArgumentException on an empty one; both are caught below.
				using var message = new MailMessage(fromTextBox.Text.Trim(), toTextBox.Text.Trim(), subjectTextBox.Text, bodyTextBox.Text);
				message.Attachments.Add(new Attachment(WriteProjectCopy()));
				using var client = new SmtpClient(settings.EmailServerHost, settings.EmailServerPort) { EnableSsl = settings.EmailServerUseSsl };
				// Without a stored user name, the client sends without credentials.
				if (!string.IsNullOrEmpty(settings.EmailServerUserName))
					client.Credentials = new NetworkCredential(settings.EmailServerUserName, CryptoUtils.TryDecryptString(settings.EmailServerPassword));
				client.Send(message);
			}
			catch (Exception ex) when (ex is SmtpException || ex is FormatException || ex is ArgumentException || ex is InvalidOperationException || ex is IOException)
			{
				// The dialog stays open so the user can mend the address or the server settings.
				Localizer.Instance.ShowLocalizedMessageBox("SendingEmailFailed", ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
				// The send button's DialogResult is OK; setting None here stops the click from
				// closing the dialog.
				DialogResult = DialogResult.None;
			}
		}

		/// <summary>
		/// Each field takes one row: its label in column 0, sized to its text, and a text box
		/// filling column 1.
		/// </summary>
		private TextBox AddField(TableLayoutPanel layout, string name, int row)
		{
			layout.Controls.Add(new Label { Name = name + "Label", Text = "##" + name, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
			var textBox = new TextBox { Name = name + "TextBox", Dock = DockStyle.Fill };
			layout.Controls.Add(textBox, 1, row);
			return textBox;
		}

		private void InitializeComponent()
		{
			var layout = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
			layout.ColumnStyles.Add(new ColumnStyle());
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			fromTextBox = AddField(layout, "From", 0);
			toTextBox = AddField(layout, "To", 1);
			subjectTextBox = AddField(layout, "Subject", 2);
			bodyTextBox = new TextBox { Name = "bodyTextBox", Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true };
			Controls.Add(bodyTextBox);
			Controls.Add(layout);
			var sendButton = new Button { Name = "sendButton", Text = "##Send", DialogResult = DialogResult.OK };
			sendButton.Click += SendButton_Click;
			AddDialogButtons(sendButton, new Button { Name = "cancelButton", Text = "##Cancel", DialogResult = DialogResult.Cancel });
			AcceptButton = null;
			ClientSize = new Size(484, 373);
			Name = "EmailMessageForm";
			Text = "##SendByEmail";
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}
	}
}
