// Stand-in: the maker's support service, which receives the requests of activated users, is not
// rebuilt. The request is written but cannot be delivered, and the user is told so.
using System;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Localization;

namespace ElleRen.Dialogs
{
    /// <summary>
    /// A support request of an activated user: its subject and text. There is no support service
    /// to deliver it to, so Send tells the user that it was not sent and keeps the text.
    /// </summary>
    public class SendRequestForm : DialogForm
    {
        private readonly TextBox subjectTextBox = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox messageTextBox = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true };
        private readonly Button sendButton = new Button { Name = "okButton", Text = "##Send" };
        private readonly Button cancelButton = new Button { Name = "cancelButton", Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel };

        public SendRequestForm()
        {
            Controls.Add(messageTextBox);
            Controls.Add(subjectTextBox);
            AddDialogButtons(sendButton, cancelButton);
            ClientSize = new System.Drawing.Size(480, 320);
            Text = "##SendRequest";
            sendButton.Click += SendButton_Click;
            InitializeScalingAndTheme();
        }

        public override string LocalizedFormName => "SendRequest";

        private void SendButton_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(messageTextBox.Text))
                return;
            Localizer.Instance.ShowLocalizedMessageBox("SupportRequestNotSent", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
