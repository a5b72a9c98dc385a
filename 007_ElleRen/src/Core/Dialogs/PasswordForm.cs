/*
 * Modal dialog that asks for a password in a masked text box. The Password property gets a value
 * only when OK is clicked, which copies the box's text. Both buttons close the dialog through
 * their DialogResult, and localization is applied once the controls exist.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;

namespace ElleRen.Core.Dialogs
{
	public class PasswordForm : DialogForm, ILocalizable
	{
		private System.Windows.Forms.Label label1;
		private ThemedTextBox passwordTextBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Password
		{
			get { return password; }
			private set { password = value; }
		}
		/// <summary>
		/// Stays null when the dialog is cancelled, so callers can tell a cancel from an empty
		/// password.
		/// </summary>
		private string password = null;

		private IContainer components = null;
	
		public PasswordForm()
		{
			InitializeComponent();
			
			// Must follow InitializeComponent, because AutoLocalizeForm works on the controls it
			// creates.
			ApplyLocalization();
		}

		void okButton_Click(object sender, EventArgs e)
		{
			// Because okButton is the AcceptButton, pressing Enter also reaches this handler.
			Password = passwordTextBox.Text;
		}

		// Localization
		#region ILocalizable Members
		public override SpecializedLocalizer ApplyLocalization()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetFormLocalizer(this);
			localizer.AutoLocalizeForm(this);
			return localizer;
		}
		
		public override string LocalizedFormName
		{
			get { return "Password"; }
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.passwordTextBox = new ThemedTextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(13, 13);
			this.label1.Name = "label1";
			this.label1.Size = new Size(67, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "##Password";
			// 
			// passwordTextBox
			// 
			this.passwordTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.passwordTextBox.Location = new Point(12, 29);
			this.passwordTextBox.Name = "passwordTextBox";
			this.passwordTextBox.Size = new Size(337, 20);
			this.passwordTextBox.TabIndex = 0;
			this.passwordTextBox.UseSystemPasswordChar = true;
			// 
			// okButton
			// 
			this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new Point(193, 55);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(75, 23);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "%%Buttons.Ok";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(274, 55);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(75, 23);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "%%Buttons.Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// PasswordForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.None;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(361, 94);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.passwordTextBox);
			this.Controls.Add(this.label1);
			this.MaximizeBox = false;
			this.MaximumSize = new Size(1000, 132);
			this.MinimizeBox = false;
			this.MinimumSize = new Size(200, 132);
			this.Name = "PasswordForm";
			this.ShowIcon = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Password";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
