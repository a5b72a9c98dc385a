/*
 * Dialog that checks the current password and takes a new one typed twice, exposing it through
 * Password only when both checks pass. The OK button carries DialogResult.OK, and the click
 * handler withdraws that result on a mismatch so the dialog stays open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Localization;

namespace ElleRen.Dialogs.Common
{
    public class PasswordForm : DialogForm 
    {
        private string password;
        public string Password
        {
            get { return password; }
            private set { password = value; }
        }

        private string currentPassword;

        public PasswordForm(string currentPassword)
        {
            InitializeComponent();
            this.currentPassword = currentPassword;

            // With no current password the old-password box is disabled, so its text stays empty
            // and matches the empty-string comparison in okButton_Click.
            if (string.IsNullOrEmpty(currentPassword))
        {
                oldPasswordTextBox.Enabled = false; 
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // A null current password counts as empty.
            if (oldPasswordTextBox.Text != (currentPassword ?? ""))
            {

                Localizer.Instance.ShowLocalizedMessageBox("WrongPassword", MessageBoxButtons.OK,
                                                   MessageBoxIcon.Asterisk);
                // None overrides the button's OK result, keeping the dialog open for another try.
                this.DialogResult = DialogResult.None;
                return;
            }

            if (newPasswordTextBox.Text != confirmPasswordTextBox.Text)
            {
                Localizer.Instance.ShowLocalizedMessageBox("WrongConfirmPassword", MessageBoxButtons.OK,
                                                   MessageBoxIcon.Asterisk);
                this.DialogResult = DialogResult.None;
                return;
            }

            // Reached only when both checks pass; otherwise Password stays null.
            this.Password = newPasswordTextBox.Text;
        }

        public override string LocalizedFormName
        {
            get { return "PasswordSetting"; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            oldPasswordLabel = new System.Windows.Forms.Label();
            oldPasswordTextBox = new System.Windows.Forms.TextBox();
            newPasswordTextBox = new System.Windows.Forms.TextBox();
            newPasswordLabel = new System.Windows.Forms.Label();
            confirmPasswordTextBox = new System.Windows.Forms.TextBox();
            confirmPasswordLabel = new System.Windows.Forms.Label();
            okButton = new System.Windows.Forms.Button();
            cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // oldPasswordLabel
            // 
            oldPasswordLabel.AutoSize = true;
            oldPasswordLabel.Location = new System.Drawing.Point(13, 13);
            oldPasswordLabel.Name = "oldPasswordLabel";
            oldPasswordLabel.Size = new System.Drawing.Size(83, 13);
            oldPasswordLabel.TabIndex = 0;
            oldPasswordLabel.Text = "##OldPassword";
            // 
            // oldPasswordTextBox
            // 
            oldPasswordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            oldPasswordTextBox.Location = new System.Drawing.Point(12, 29);
            oldPasswordTextBox.Name = "oldPasswordTextBox";
            oldPasswordTextBox.Size = new System.Drawing.Size(337, 20);
            oldPasswordTextBox.TabIndex = 0;
            oldPasswordTextBox.UseSystemPasswordChar = true;
            // 
            // newPasswordTextBox
            // 
            newPasswordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            newPasswordTextBox.Location = new System.Drawing.Point(12, 68);
            newPasswordTextBox.Name = "newPasswordTextBox";
            newPasswordTextBox.Size = new System.Drawing.Size(337, 20);
            newPasswordTextBox.TabIndex = 1;
            newPasswordTextBox.UseSystemPasswordChar = true;
            // 
            // newPasswordLabel
            // 
            newPasswordLabel.AutoSize = true;
            newPasswordLabel.Location = new System.Drawing.Point(13, 52);
            newPasswordLabel.Name = "newPasswordLabel";
            newPasswordLabel.Size = new System.Drawing.Size(89, 13);
            newPasswordLabel.TabIndex = 3;
            newPasswordLabel.Text = "##NewPassword";
            // 
            // confirmPasswordTextBox
            // 
            confirmPasswordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            confirmPasswordTextBox.Location = new System.Drawing.Point(12, 107);
            confirmPasswordTextBox.Name = "confirmPasswordTextBox";
            confirmPasswordTextBox.Size = new System.Drawing.Size(337, 20);
            confirmPasswordTextBox.TabIndex = 2;
            confirmPasswordTextBox.UseSystemPasswordChar = true;
            // 
            // confirmPasswordLabel
            // 
            confirmPasswordLabel.AutoSize = true;
            confirmPasswordLabel.Location = new System.Drawing.Point(13, 91);
            confirmPasswordLabel.Name = "confirmPasswordLabel";
            confirmPasswordLabel.Size = new System.Drawing.Size(102, 13);
            confirmPasswordLabel.TabIndex = 5;
            confirmPasswordLabel.Text = "##ConfirmPassword";
            // 
            // okButton
            // 
            okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            okButton.Location = new System.Drawing.Point(193, 133);
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(75, 23);
            okButton.TabIndex = 3;
            okButton.Text = "%%Buttons.Ok";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += new System.EventHandler(okButton_Click);
            // 
            // cancelButton
            // 
            cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(274, 133);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.TabIndex = 4;
            cancelButton.Text = "%%Buttons.Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            // 
            // PasswordForm
            // 
            this.AcceptButton = okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = cancelButton;
            this.ClientSize = new System.Drawing.Size(361, 172);
            this.Controls.Add(okButton);
            this.Controls.Add(cancelButton);
            this.Controls.Add(confirmPasswordTextBox);
            this.Controls.Add(confirmPasswordLabel);
            this.Controls.Add(newPasswordTextBox);
            this.Controls.Add(newPasswordLabel);
            this.Controls.Add(oldPasswordTextBox);
            this.Controls.Add(oldPasswordLabel);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1000, 210);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(200, 210);
            this.Name = "PasswordForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Password";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private IContainer components = null;
        private Label oldPasswordLabel;
        private TextBox oldPasswordTextBox;
        private TextBox newPasswordTextBox;
        private Label newPasswordLabel;
        private TextBox confirmPasswordTextBox;
        private Label confirmPasswordLabel;
        private Button okButton;
        private Button cancelButton;
    }
}
