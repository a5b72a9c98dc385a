namespace EvnoRio.Gui.Forms.Users
{
	partial class UserForm
	{
		private System.ComponentModel.IContainer components = null;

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
			this.usernameTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			this.nameLabel = new System.Windows.Forms.Label();
			this.descriptionLabel = new System.Windows.Forms.Label();
			this.descriptionTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.licenseLabel = new System.Windows.Forms.Label();
			this.licenseComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
			this.changePasswordCheckBox = new System.Windows.Forms.CheckBox();
			this.passwordTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			this.loginLabel = new System.Windows.Forms.Label();
			this.loginTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.generalTabPage = new System.Windows.Forms.TabPage();
			this.rightsTabPage = new System.Windows.Forms.TabPage();
			this.rightsEnhancedListBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
			this.tabControl.SuspendLayout();
			this.generalTabPage.SuspendLayout();
			this.rightsTabPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// usernameTextBox
			// 
			this.usernameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.usernameTextBox.Location = new System.Drawing.Point(6, 70);
			this.usernameTextBox.Name = "usernameTextBox";
			this.usernameTextBox.Size = new System.Drawing.Size(338, 20);
			this.usernameTextBox.TabIndex = 3;
			// 
			// nameLabel
			// 
			this.nameLabel.AutoSize = true;
			this.nameLabel.Location = new System.Drawing.Point(6, 54);
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.Size = new System.Drawing.Size(49, 13);
			this.nameLabel.TabIndex = 2;
			this.nameLabel.Text = "##Name";
			// 
			// descriptionLabel
			// 
			this.descriptionLabel.AutoSize = true;
			this.descriptionLabel.Location = new System.Drawing.Point(6, 93);
			this.descriptionLabel.Name = "descriptionLabel";
			this.descriptionLabel.Size = new System.Drawing.Size(74, 13);
			this.descriptionLabel.TabIndex = 4;
			this.descriptionLabel.Text = "##Description";
			// 
			// descriptionTextBox
			// 
			this.descriptionTextBox.AcceptsReturn = true;
			this.descriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.descriptionTextBox.Location = new System.Drawing.Point(6, 109);
			this.descriptionTextBox.Multiline = true;
			this.descriptionTextBox.Name = "descriptionTextBox";
			this.descriptionTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.descriptionTextBox.Size = new System.Drawing.Size(338, 85);
			this.descriptionTextBox.TabIndex = 5;
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(295, 332);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 11;
			this.cancelButton.Text = "%%Buttons.Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(214, 332);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 10;
			this.okButton.Text = "%%Buttons.OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// licenseLabel
			// 
			this.licenseLabel.AutoSize = true;
			this.licenseLabel.Location = new System.Drawing.Point(6, 3);
			this.licenseLabel.Name = "licenseLabel";
			this.licenseLabel.Size = new System.Drawing.Size(58, 13);
			this.licenseLabel.TabIndex = 0;
			this.licenseLabel.Text = "##License";
			// 
			// licenseComboBox
			// 
			this.licenseComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.licenseComboBox.Cursor = System.Windows.Forms.Cursors.Default;
			this.licenseComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
			this.licenseComboBox.Location = new System.Drawing.Point(6, 19);
			this.licenseComboBox.Name = "licenseComboBox";
			this.licenseComboBox.Size = new System.Drawing.Size(338, 21);
			this.licenseComboBox.TabIndex = 1;
			// 
			// changePasswordCheckBox
			// 
			this.changePasswordCheckBox.AutoSize = true;
			this.changePasswordCheckBox.Location = new System.Drawing.Point(6, 239);
			this.changePasswordCheckBox.Name = "changePasswordCheckBox";
			this.changePasswordCheckBox.Size = new System.Drawing.Size(123, 17);
			this.changePasswordCheckBox.TabIndex = 8;
			this.changePasswordCheckBox.Text = "##ChangePassword";
			this.changePasswordCheckBox.UseVisualStyleBackColor = true;
			this.changePasswordCheckBox.CheckedChanged += new System.EventHandler(this.changePasswordCheckBox_CheckedChanged);
			// 
			// passwordTextBox
			// 
			this.passwordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.passwordTextBox.Enabled = false;
			this.passwordTextBox.Location = new System.Drawing.Point(6, 262);
			this.passwordTextBox.Name = "passwordTextBox";
			this.passwordTextBox.Size = new System.Drawing.Size(338, 20);
			this.passwordTextBox.TabIndex = 9;
			// 
			// loginLabel
			// 
			this.loginLabel.AutoSize = true;
			this.loginLabel.Location = new System.Drawing.Point(6, 197);
			this.loginLabel.Name = "loginLabel";
			this.loginLabel.Size = new System.Drawing.Size(47, 13);
			this.loginLabel.TabIndex = 6;
			this.loginLabel.Text = "##Login";
			// 
			// loginTextBox
			// 
			this.loginTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.loginTextBox.Location = new System.Drawing.Point(6, 213);
			this.loginTextBox.Name = "loginTextBox";
			this.loginTextBox.Size = new System.Drawing.Size(338, 20);
			this.loginTextBox.TabIndex = 7;
			// 
			// tabControl
			// 
			this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl.Controls.Add(this.generalTabPage);
			this.tabControl.Controls.Add(this.rightsTabPage);
			this.tabControl.Location = new System.Drawing.Point(12, 9);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(358, 317);
			this.tabControl.TabIndex = 12;
			// 
			// generalTabPage
			// 
			this.generalTabPage.Controls.Add(this.loginLabel);
			this.generalTabPage.Controls.Add(this.licenseLabel);
			this.generalTabPage.Controls.Add(this.loginTextBox);
			this.generalTabPage.Controls.Add(this.usernameTextBox);
			this.generalTabPage.Controls.Add(this.passwordTextBox);
			this.generalTabPage.Controls.Add(this.nameLabel);
			this.generalTabPage.Controls.Add(this.changePasswordCheckBox);
			this.generalTabPage.Controls.Add(this.descriptionTextBox);
			this.generalTabPage.Controls.Add(this.licenseComboBox);
			this.generalTabPage.Controls.Add(this.descriptionLabel);
			this.generalTabPage.Location = new System.Drawing.Point(4, 22);
			this.generalTabPage.Name = "generalTabPage";
			this.generalTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.generalTabPage.Size = new System.Drawing.Size(350, 291);
			this.generalTabPage.TabIndex = 0;
			this.generalTabPage.Text = "##General";
			this.generalTabPage.UseVisualStyleBackColor = true;
			// 
			// rightsTabPage
			// 
			this.rightsTabPage.Controls.Add(this.rightsEnhancedListBox);
			this.rightsTabPage.Location = new System.Drawing.Point(4, 22);
			this.rightsTabPage.Name = "rightsTabPage";
			this.rightsTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.rightsTabPage.Size = new System.Drawing.Size(350, 291);
			this.rightsTabPage.TabIndex = 1;
			this.rightsTabPage.Text = "##Rights";
			this.rightsTabPage.UseVisualStyleBackColor = true;
			// 
			// rightsEnhancedListBox
			// 
			this.rightsEnhancedListBox.AllowDrop = true;
			this.rightsEnhancedListBox.AllowItemMoving = false;
			this.rightsEnhancedListBox.BackColor = System.Drawing.Color.White;
			this.rightsEnhancedListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.rightsEnhancedListBox.CheckOnClick = true;
			this.rightsEnhancedListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rightsEnhancedListBox.BasicGroupHeaderHeight = 18;
			this.rightsEnhancedListBox.BasicItemHeight = 20;
			this.rightsEnhancedListBox.ListBoxType = null;
			this.rightsEnhancedListBox.Location = new System.Drawing.Point(3, 3);
			this.rightsEnhancedListBox.Name = "rightsEnhancedListBox";
			this.rightsEnhancedListBox.ScrollY = 0;
			this.rightsEnhancedListBox.SelectedIndex = -1;
			this.rightsEnhancedListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.Single;
			this.rightsEnhancedListBox.ShowCheckBoxes = true;
			this.rightsEnhancedListBox.Size = new System.Drawing.Size(344, 285);
			this.rightsEnhancedListBox.TabIndex = 0;
			// 
			// UserForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(382, 367);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.tabControl);
			this.Location = new System.Drawing.Point(0, 0);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UserForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "UserForm";
			this.tabControl.ResumeLayout(false);
			this.generalTabPage.ResumeLayout(false);
			this.generalTabPage.PerformLayout();
			this.rightsTabPage.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private GarreTix.Controls.ThemedControls.ThemedTextBox usernameTextBox;
		private System.Windows.Forms.Label nameLabel;
		private System.Windows.Forms.Label descriptionLabel;
		private GarreTix.Controls.ThemedControls.ThemedTextBox descriptionTextBox;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Label licenseLabel;
		private GarreTix.Controls.ThemedControls.ThemedComboBox licenseComboBox;
		private System.Windows.Forms.CheckBox changePasswordCheckBox;
		private GarreTix.Controls.ThemedControls.ThemedTextBox passwordTextBox;
		private System.Windows.Forms.Label loginLabel;
		private GarreTix.Controls.ThemedControls.ThemedTextBox loginTextBox;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage generalTabPage;
		private System.Windows.Forms.TabPage rightsTabPage;
		private GarreTix.Controls.EnhancedList.EnhancedListBox rightsEnhancedListBox;
	}
}
