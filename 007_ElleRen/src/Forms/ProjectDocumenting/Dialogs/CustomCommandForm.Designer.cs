namespace ElleRen.Forms.ProjectDocumenting.Dialogs
{
	partial class CustomCommandForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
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
			commandTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			commandLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			cancelButton.Location = new System.Drawing.Point(319, 74);
			cancelButton.Name = "cancelButton";
			cancelButton.Size = new System.Drawing.Size(75, 23);
			cancelButton.TabIndex = 3;
			cancelButton.Text = "%%Buttons.Cancel";
			cancelButton.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			okButton.Location = new System.Drawing.Point(238, 74);
			okButton.Name = "okButton";
			okButton.Size = new System.Drawing.Size(75, 23);
			okButton.TabIndex = 2;
			okButton.Text = "%%Buttons.OK";
			okButton.UseVisualStyleBackColor = true;
			// 
			// commandTextBox
			// 
			commandTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			commandTextBox.Location = new System.Drawing.Point(15, 25);
			commandTextBox.Name = "commandTextBox";
			commandTextBox.Size = new System.Drawing.Size(379, 20);
			commandTextBox.TabIndex = 1;
			// 
			// commandLabel
			// 
			commandLabel.AutoSize = true;
			commandLabel.Location = new System.Drawing.Point(12, 9);
			commandLabel.Name = "commandLabel";
			commandLabel.Size = new System.Drawing.Size(68, 13);
			commandLabel.TabIndex = 0;
			commandLabel.Text = "##Command";
			// 
			// CustomCommandForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(406, 109);
			this.Controls.Add(commandLabel);
			this.Controls.Add(commandTextBox);
			this.Controls.Add(cancelButton);
			this.Controls.Add(okButton);
			this.Location = new System.Drawing.Point(0, 0);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomCommandForm";
			this.ShowIcon = false;
			this.Text = "CustomCommandForm";
			Load += new System.EventHandler(CustomCommandForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;
		private GarreTix.Controls.ThemedControls.ThemedTextBox commandTextBox;
		private System.Windows.Forms.Label commandLabel;
	}
}
