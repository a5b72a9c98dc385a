namespace ElleRen.Dialogs.Exporting
{
	partial class ExistingFileChoiceForm
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			okButton = new System.Windows.Forms.Button();
			cancelButton = new System.Windows.Forms.Button();
			existingPreviewPictureBox = new System.Windows.Forms.PictureBox();
			splitContainer = new System.Windows.Forms.SplitContainer();
			originalGroupBox = new System.Windows.Forms.GroupBox();
			originalFileNameTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			newGroupBox = new System.Windows.Forms.GroupBox();
			newFileNameTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			newPreviewPictureBox = new System.Windows.Forms.PictureBox();
			keepBothFilesRadioButton = new System.Windows.Forms.RadioButton();
			skipRadioButton = new System.Windows.Forms.RadioButton();
			overwriteExistingRadioButton = new System.Windows.Forms.RadioButton();
			optionsGroupBox = new System.Windows.Forms.GroupBox();
			doThisForAllNextConflictsCheckBox = new System.Windows.Forms.CheckBox();
			errorProvider = new System.Windows.Forms.ErrorProvider(components);
			((System.ComponentModel.ISupportInitialize)existingPreviewPictureBox).BeginInit();
			splitContainer.Panel1.SuspendLayout();
			splitContainer.Panel2.SuspendLayout();
			splitContainer.SuspendLayout();
			originalGroupBox.SuspendLayout();
			newGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)newPreviewPictureBox).BeginInit();
			optionsGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)errorProvider).BeginInit();
			SuspendLayout();
			
			okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			okButton.Location = new System.Drawing.Point(335, 285);
			okButton.Name = "okButton";
			okButton.Size = new System.Drawing.Size(75, 23);
			okButton.TabIndex = 2;
			okButton.Text = "%%Buttons.OK";
			okButton.UseVisualStyleBackColor = true;
			okButton.Click += new System.EventHandler(okButton_Click);
			
			cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			cancelButton.Location = new System.Drawing.Point(416, 285);
			cancelButton.Name = "cancelButton";
			cancelButton.Size = new System.Drawing.Size(75, 23);
			cancelButton.TabIndex = 3;
			cancelButton.Text = "%%Buttons.Cancel";
			cancelButton.UseVisualStyleBackColor = true;
			cancelButton.Click += new System.EventHandler(cancelButton_Click);
			
			existingPreviewPictureBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			existingPreviewPictureBox.BackColor = System.Drawing.Color.White;
			existingPreviewPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			existingPreviewPictureBox.Location = new System.Drawing.Point(7, 19);
			existingPreviewPictureBox.Name = "existingPreviewPictureBox";
			existingPreviewPictureBox.Size = new System.Drawing.Size(226, 143);
			existingPreviewPictureBox.TabIndex = 12;
			existingPreviewPictureBox.TabStop = false;
			
			splitContainer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			splitContainer.IsSplitterFixed = true;
			splitContainer.Location = new System.Drawing.Point(12, 12);
			splitContainer.Name = "splitContainer";
			splitContainer.Panel1.Controls.Add(originalGroupBox);
			splitContainer.Panel2.Controls.Add(newGroupBox);
			splitContainer.Size = new System.Drawing.Size(479, 168);
			splitContainer.SplitterDistance = 239;
			splitContainer.TabIndex = 13;
			
			originalGroupBox.Controls.Add(originalFileNameTextBox);
			originalGroupBox.Controls.Add(existingPreviewPictureBox);
			originalGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			originalGroupBox.Location = new System.Drawing.Point(0, 0);
			originalGroupBox.Name = "originalGroupBox";
			originalGroupBox.Size = new System.Drawing.Size(239, 168);
			originalGroupBox.TabIndex = 0;
			originalGroupBox.TabStop = false;
			originalGroupBox.Text = "##Original";
			
			originalFileNameTextBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			originalFileNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			originalFileNameTextBox.Location = new System.Drawing.Point(7, 142);
			originalFileNameTextBox.Name = "originalFileNameTextBox";
			originalFileNameTextBox.Size = new System.Drawing.Size(226, 20);
			originalFileNameTextBox.TabIndex = 0;
			originalFileNameTextBox.Visible = false;
			originalFileNameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.originalFileNameTextBox_Validating);
			
			newGroupBox.Controls.Add(newFileNameTextBox);
			newGroupBox.Controls.Add(newPreviewPictureBox);
			newGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			newGroupBox.Location = new System.Drawing.Point(0, 0);
			newGroupBox.Name = "newGroupBox";
			newGroupBox.Size = new System.Drawing.Size(236, 168);
			newGroupBox.TabIndex = 0;
			newGroupBox.TabStop = false;
			newGroupBox.Text = "##New";
			
			newFileNameTextBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			newFileNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			newFileNameTextBox.Location = new System.Drawing.Point(6, 142);
			newFileNameTextBox.Name = "newFileNameTextBox";
			newFileNameTextBox.Size = new System.Drawing.Size(226, 20);
			newFileNameTextBox.TabIndex = 0;
			newFileNameTextBox.Visible = false;
			newFileNameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.newFileNameTextBox_Validating);
			
			newPreviewPictureBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			newPreviewPictureBox.BackColor = System.Drawing.Color.White;
			newPreviewPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			newPreviewPictureBox.Location = new System.Drawing.Point(6, 19);
			newPreviewPictureBox.Name = "newPreviewPictureBox";
			newPreviewPictureBox.Size = new System.Drawing.Size(224, 143);
			newPreviewPictureBox.TabIndex = 12;
			newPreviewPictureBox.TabStop = false;
			
			keepBothFilesRadioButton.AutoSize = true;
			keepBothFilesRadioButton.Location = new System.Drawing.Point(7, 65);
			keepBothFilesRadioButton.Name = "keepBothFilesRadioButton";
			keepBothFilesRadioButton.Size = new System.Drawing.Size(107, 17);
			keepBothFilesRadioButton.TabIndex = 2;
			keepBothFilesRadioButton.Text = "##KeepBothFiles";
			keepBothFilesRadioButton.UseVisualStyleBackColor = true;
			keepBothFilesRadioButton.CheckedChanged += new System.EventHandler(this.preserveBothFilesRadioButton_CheckedChanged);
			
			skipRadioButton.AutoSize = true;
			skipRadioButton.Location = new System.Drawing.Point(7, 42);
			skipRadioButton.Name = "skipRadioButton";
			skipRadioButton.Size = new System.Drawing.Size(60, 17);
			skipRadioButton.TabIndex = 1;
			skipRadioButton.Text = "##Skip";
			skipRadioButton.UseVisualStyleBackColor = true;
			
			overwriteExistingRadioButton.AutoSize = true;
			overwriteExistingRadioButton.Checked = true;
			overwriteExistingRadioButton.Location = new System.Drawing.Point(7, 19);
			overwriteExistingRadioButton.Name = "overwriteExistingRadioButton";
			overwriteExistingRadioButton.Size = new System.Drawing.Size(120, 17);
			overwriteExistingRadioButton.TabIndex = 0;
			overwriteExistingRadioButton.TabStop = true;
			overwriteExistingRadioButton.Text = "##OverwriteExisting";
			overwriteExistingRadioButton.UseVisualStyleBackColor = true;
			
			optionsGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			optionsGroupBox.Controls.Add(keepBothFilesRadioButton);
			optionsGroupBox.Controls.Add(overwriteExistingRadioButton);
			optionsGroupBox.Controls.Add(skipRadioButton);
			optionsGroupBox.Location = new System.Drawing.Point(12, 186);
			optionsGroupBox.Name = "optionsGroupBox";
			optionsGroupBox.Size = new System.Drawing.Size(473, 93);
			optionsGroupBox.TabIndex = 0;
			optionsGroupBox.TabStop = false;
			optionsGroupBox.Text = "##Options";
			
			doThisForAllNextConflictsCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			doThisForAllNextConflictsCheckBox.AutoSize = true;
			doThisForAllNextConflictsCheckBox.Location = new System.Drawing.Point(12, 289);
			doThisForAllNextConflictsCheckBox.Name = "doThisForAllNextConflictsCheckBox";
			doThisForAllNextConflictsCheckBox.Size = new System.Drawing.Size(162, 17);
			doThisForAllNextConflictsCheckBox.TabIndex = 1;
			doThisForAllNextConflictsCheckBox.Text = "##DoThisForAllNextConflicts";
			doThisForAllNextConflictsCheckBox.UseVisualStyleBackColor = true;
			
			errorProvider.ContainerControl = this;
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			ClientSize = new System.Drawing.Size(503, 320);
			Controls.Add(doThisForAllNextConflictsCheckBox);
			Controls.Add(splitContainer);
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			Controls.Add(optionsGroupBox);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "ExistingFileChoiceForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "ExistingFileChoiceForm";
			((System.ComponentModel.ISupportInitialize)existingPreviewPictureBox).EndInit();
			splitContainer.Panel1.ResumeLayout(false);
			splitContainer.Panel2.ResumeLayout(false);
			splitContainer.ResumeLayout(false);
			originalGroupBox.ResumeLayout(false);
			originalGroupBox.PerformLayout();
			newGroupBox.ResumeLayout(false);
			newGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)newPreviewPictureBox).EndInit();
			optionsGroupBox.ResumeLayout(false);
			optionsGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)errorProvider).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
