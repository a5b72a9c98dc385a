/*
 * A modal dialog that collects a multi-line log message for a commit. The Commit button copies the
 * text box into Message and closes the dialog with DialogResult OK. Cancel, or Escape, closes it
 * with Cancel and leaves Message unset.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.Base;
namespace ElleRen.Svn {
	/// <summary>
	/// Represents the commit form.
	/// </summary>
	public class CommitForm : DialogForm {
		private IContainer components;
		private Button commitButton;
		private Button cancelButton;
		private TextBox messageTextBox;
		private Label logMessageLabel;

		/// <summary>
		/// Gets the message entered by user.
		/// </summary>
		public string Message {
			get;
			private set;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CommitForm"/> class.
		/// </summary>
		public CommitForm() {
			this.InitializeComponent();
		}

		/// <summary>
		/// Message is assigned only here, so after a cancelled dialog it stays null; read it only
		/// when the dialog result is OK.
		/// </summary>
		private void commitButton_Click(object sender, EventArgs e) {
			this.Message = this.messageTextBox.Text;
		}

		/// <summary>
		/// When overridden in a derived class, gets the form name.
		/// </summary>
		public override string LocalizedFormName {
			get {
				return "SvnCommitForm";
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && this.components != null) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.commitButton = new Button();
			this.cancelButton = new Button();
			this.messageTextBox = new TextBox();
			this.logMessageLabel = new Label();
			this.SuspendLayout();
			// 
			// commitButton
			// 
			this.commitButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.commitButton.DialogResult = DialogResult.OK;
			this.commitButton.Location = new Point(241, 168);
			this.commitButton.Name = "commitButton";
			this.commitButton.Size = new Size(75, 23);
			this.commitButton.TabIndex = 1;
			this.commitButton.Text = "##Commit";
			this.commitButton.UseVisualStyleBackColor = true;
			this.commitButton.Click += new EventHandler(this.commitButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(322, 168);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(75, 23);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "%%Buttons.Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// messageTextBox
			// 
			this.messageTextBox.AcceptsReturn = true;
			this.messageTextBox.AcceptsTab = true;
			this.messageTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.messageTextBox.Location = new Point(12, 25);
			this.messageTextBox.Multiline = true;
			this.messageTextBox.Name = "messageTextBox";
			this.messageTextBox.Size = new Size(385, 137);
			this.messageTextBox.TabIndex = 0;
			// 
			// logMessageLabel
			// 
			this.logMessageLabel.AutoSize = true;
			this.logMessageLabel.Location = new Point(12, 9);
			this.logMessageLabel.Name = "logMessageLabel";
			this.logMessageLabel.Size = new Size(82, 13);
			this.logMessageLabel.TabIndex = 8;
			this.logMessageLabel.Text = "##LogMessage";
			// 
			// CommitForm
			// 
			this.AcceptButton = this.commitButton;
			this.AutoScaleMode = AutoScaleMode.None;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(409, 203);
			this.Controls.Add(this.logMessageLabel);
			this.Controls.Add(this.messageTextBox);
			this.Controls.Add(this.commitButton);
			this.Controls.Add(this.cancelButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CommitForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "CommitForm";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
