using GarreTix.Controls.Base;
using GarreTix.Controls.ThemedControls;

namespace GarreTix.Controls.FieldList
{
	public partial class PasswordForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			cancelButton = new System.Windows.Forms.Button();
			okButton = new System.Windows.Forms.Button();
			passwordTextBox = new ThemedTextBox();
			passwordLabel = new System.Windows.Forms.Label();
			passwordConfirmationLabel = new System.Windows.Forms.Label();
			passwordConfirmationTextBox = new ThemedTextBox();
			showPasswordCheckBox = new System.Windows.Forms.CheckBox();
			SuspendLayout();
			// 
			// cancelButton
			// 
			cancelButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			cancelButton.Location = new System.Drawing.Point(199, 133);
			cancelButton.Name = "cancelButton";
			cancelButton.Size = new System.Drawing.Size(75, 23);
			cancelButton.TabIndex = 6;
			cancelButton.Text = "%%Buttons.Cancel";
			cancelButton.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			okButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			okButton.Location = new System.Drawing.Point(118, 133);
			okButton.Name = "okButton";
			okButton.Size = new System.Drawing.Size(75, 23);
			okButton.TabIndex = 5;
			okButton.Text = "%%Buttons.Ok";
			okButton.UseVisualStyleBackColor = true;
			okButton.Click += OkButton_Click;
			// 
			// passwordTextBox
			// 
			passwordTextBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			passwordTextBox.Location = new System.Drawing.Point(15, 31);
			passwordTextBox.Name = "passwordTextBox";
			passwordTextBox.Size = new System.Drawing.Size(259, 20);
			passwordTextBox.TabIndex = 1;
			passwordTextBox.UseSystemPasswordChar = true;
			// 
			// passwordLabel
			// 
			passwordLabel.AutoSize = true;
			passwordLabel.Location = new System.Drawing.Point(12, 15);
			passwordLabel.Name = "passwordLabel";
			passwordLabel.Size = new System.Drawing.Size(67, 13);
			passwordLabel.TabIndex = 0;
			passwordLabel.Text = "##Password";
			// 
			// passwordConfirmationLabel
			// 
			passwordConfirmationLabel.AutoSize = true;
			passwordConfirmationLabel.Location = new System.Drawing.Point(12, 64);
			passwordConfirmationLabel.Name = "passwordConfirmationLabel";
			passwordConfirmationLabel.Size = new System.Drawing.Size(125, 13);
			passwordConfirmationLabel.TabIndex = 2;
			passwordConfirmationLabel.Text = "##PasswordConfirmation";
			// 
			// passwordConfirmationTextBox
			// 
			passwordConfirmationTextBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			passwordConfirmationTextBox.Location = new System.Drawing.Point(15, 80);
			passwordConfirmationTextBox.Name = "passwordConfirmationTextBox";
			passwordConfirmationTextBox.Size = new System.Drawing.Size(259, 20);
			passwordConfirmationTextBox.TabIndex = 3;
			passwordConfirmationTextBox.UseSystemPasswordChar = true;
			// 
			// showPasswordCheckBox
			// 
			showPasswordCheckBox.AutoSize = true;
			showPasswordCheckBox.Location = new System.Drawing.Point(15, 106);
			showPasswordCheckBox.Name = "showPasswordCheckBox";
			showPasswordCheckBox.Size = new System.Drawing.Size(113, 17);
			showPasswordCheckBox.TabIndex = 4;
			showPasswordCheckBox.Text = "##ShowPassword";
			showPasswordCheckBox.UseVisualStyleBackColor = true;
			showPasswordCheckBox.CheckedChanged += ShowPasswordCheckBox_CheckedChanged;
			// 
			// PasswordForm
			// 
			AcceptButton = okButton;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			CancelButton = cancelButton;
			ClientSize = new System.Drawing.Size(286, 168);
			Controls.Add(showPasswordCheckBox);
			Controls.Add(passwordConfirmationLabel);
			Controls.Add(passwordConfirmationTextBox);
			Controls.Add(passwordLabel);
			Controls.Add(passwordTextBox);
			Controls.Add(cancelButton);
			Controls.Add(okButton);
			Location = new System.Drawing.Point(0, 0);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "PasswordForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "PasswordForm";
			ResumeLayout(false);
			PerformLayout();
		}

		/// <inheritdoc />
		public override string LocalizedFormName => "PasswordForm";

		#endregion

		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;
		private ThemedTextBox passwordTextBox;
		private System.Windows.Forms.Label passwordLabel;
		private System.Windows.Forms.Label passwordConfirmationLabel;
		private ThemedTextBox passwordConfirmationTextBox;
		private System.Windows.Forms.CheckBox showPasswordCheckBox;
	}
}
