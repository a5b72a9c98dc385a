namespace ElleRen.ProjectManagement
{
    partial class ToDoEditorForm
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
            this.priorityComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.priorityLabel = new System.Windows.Forms.Label();
            this.endDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.endDateLabel = new System.Windows.Forms.Label();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.descriptionTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.isCompletedCheckBox = new System.Windows.Forms.CheckBox();
            this.associatedWithLabel = new System.Windows.Forms.Label();
            this.associationComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // priorityComboBox
            // 
            this.priorityComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)
            | System.Windows.Forms.AnchorStyles.Bottom)));
            this.priorityComboBox.AutoCompleteFromDropDown = false;
            this.priorityComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.priorityComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.priorityComboBox.AutoHeight = true;
            this.priorityComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.priorityComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.priorityComboBox.ButtonSize = 20;
            this.priorityComboBox.CustomItemDrawing = false;
            this.priorityComboBox.DataSource = null;
            this.priorityComboBox.DisplayMember = null;
            this.priorityComboBox.DropDownHeight = 0;
            this.priorityComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
            this.priorityComboBox.DropDownWidth = 0;
            this.priorityComboBox.ItemCreationFunc = null;
            this.priorityComboBox.ItemHeight = null;
            this.priorityComboBox.ItemOffset = 3;
            this.priorityComboBox.ItemPadding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.priorityComboBox.Location = new System.Drawing.Point(129, 357);
            this.priorityComboBox.MaxDropDownItems = 10;
            this.priorityComboBox.MaxLength = 32767;
            this.priorityComboBox.Name = "priorityComboBox";
            this.priorityComboBox.SelectedIndex = -1;
            this.priorityComboBox.SelectedItem = null;
            this.priorityComboBox.SelectedListItem = null;
            this.priorityComboBox.SelectedValue = null;
            this.priorityComboBox.SelectionLength = 0;
            this.priorityComboBox.SelectionStart = 0;
            this.priorityComboBox.ShowBorder = true;
            this.priorityComboBox.Size = new System.Drawing.Size(285, 24);
            this.priorityComboBox.TabIndex = 7;
            this.priorityComboBox.UseDefaultTheme = true;
            this.priorityComboBox.UseSystemTheme = true;
            this.priorityComboBox.ValueMember = null;
            // 
            // priorityLabel
            // 
            this.priorityLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom)));
            this.priorityLabel.AutoSize = true;
            this.priorityLabel.Location = new System.Drawing.Point(9, 360);
            this.priorityLabel.Name = "priorityLabel";
            this.priorityLabel.Size = new System.Drawing.Size(59, 15);
            this.priorityLabel.TabIndex = 6;
            this.priorityLabel.Text = "##Priority";
            // 
            // endDateTimePicker
            // 
            this.endDateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)
            | System.Windows.Forms.AnchorStyles.Bottom)));
            this.endDateTimePicker.Checked = false;
            this.endDateTimePicker.Location = new System.Drawing.Point(129, 298);
            this.endDateTimePicker.Name = "endDateTimePicker";
            this.endDateTimePicker.ShowCheckBox = true;
            this.endDateTimePicker.Size = new System.Drawing.Size(285, 23);
            this.endDateTimePicker.TabIndex = 3;
            // 
            // endDateLabel
            // 
            this.endDateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom)));
            this.endDateLabel.AutoSize = true;
            this.endDateLabel.Location = new System.Drawing.Point(12, 304);
            this.endDateLabel.Name = "endDateLabel";
            this.endDateLabel.Size = new System.Drawing.Size(65, 15);
            this.endDateLabel.TabIndex = 2;
            this.endDateLabel.Text = "##EndDate";
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new System.Drawing.Point(12, 9);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(42, 15);
            this.descriptionLabel.TabIndex = 0;
            this.descriptionLabel.Text = "##Text";
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.AcceptsReturn = true;
            this.descriptionTextBox.AcceptsTab = false;
            this.descriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.descriptionTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.descriptionTextBox.AutoHeight = true;
            this.descriptionTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.descriptionTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.descriptionTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.descriptionTextBox.Location = new System.Drawing.Point(15, 31);
            this.descriptionTextBox.MaxLength = 32767;
            this.descriptionTextBox.Modified = false;
            this.descriptionTextBox.Multiline = true;
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.PasswordChar = '\0';
            this.descriptionTextBox.ReadOnly = false;
            this.descriptionTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.descriptionTextBox.SelectedText = "";
            this.descriptionTextBox.SelectionLength = 0;
            this.descriptionTextBox.SelectionStart = 0;
            this.descriptionTextBox.ShowBorder = true;
            this.descriptionTextBox.Size = new System.Drawing.Size(399, 261);
            this.descriptionTextBox.TabIndex = 1;
            this.descriptionTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.descriptionTextBox.UseDefaultTheme = true;
            this.descriptionTextBox.UseSystemPasswordChar = false;
            this.descriptionTextBox.UseSystemTheme = true;
            this.descriptionTextBox.WaterMarkText = "";
            this.descriptionTextBox.WordWrap = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(258, 393);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 9;
            this.okButton.Text = "%%Buttons.OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(339, 393);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 10;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // isCompletedCheckBox
            // 
            this.isCompletedCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom)));
            this.isCompletedCheckBox.AutoSize = true;
            this.isCompletedCheckBox.Location = new System.Drawing.Point(133, 3);
            this.isCompletedCheckBox.Name = "isCompletedCheckBox";
            this.isCompletedCheckBox.Size = new System.Drawing.Size(99, 19);
            this.isCompletedCheckBox.TabIndex = 8;
            this.isCompletedCheckBox.Text = "##Completed";
            this.isCompletedCheckBox.UseVisualStyleBackColor = true;
            // 
            // associatedWithLabel
            // 
            this.associatedWithLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom)));
            this.associatedWithLabel.AutoSize = true;
            this.associatedWithLabel.Location = new System.Drawing.Point(12, 330);
            this.associatedWithLabel.Name = "associatedWithLabel";
            this.associatedWithLabel.Size = new System.Drawing.Size(103, 15);
            this.associatedWithLabel.TabIndex = 4;
            this.associatedWithLabel.Text = "##AssociatedWith";
            // 
            // associationComboBox
            // 
            this.associationComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)
            | System.Windows.Forms.AnchorStyles.Bottom)));
            this.associationComboBox.AutoCompleteFromDropDown = false;
            this.associationComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.associationComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.associationComboBox.AutoHeight = true;
            this.associationComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.associationComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.associationComboBox.ButtonSize = 20;
            this.associationComboBox.CustomItemDrawing = false;
            this.associationComboBox.DataSource = null;
            this.associationComboBox.DisplayMember = null;
            this.associationComboBox.DropDownHeight = 0;
            this.associationComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
            this.associationComboBox.DropDownWidth = 0;
            this.associationComboBox.ItemCreationFunc = null;
            this.associationComboBox.ItemHeight = null;
            this.associationComboBox.ItemOffset = 3;
            this.associationComboBox.ItemPadding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.associationComboBox.Location = new System.Drawing.Point(129, 327);
            this.associationComboBox.MaxDropDownItems = 10;
            this.associationComboBox.MaxLength = 32767;
            this.associationComboBox.Name = "associationComboBox";
            this.associationComboBox.SelectedIndex = -1;
            this.associationComboBox.SelectedItem = null;
            this.associationComboBox.SelectedListItem = null;
            this.associationComboBox.SelectedValue = null;
            this.associationComboBox.SelectionLength = 0;
            this.associationComboBox.SelectionStart = 0;
            this.associationComboBox.ShowBorder = true;
            this.associationComboBox.Size = new System.Drawing.Size(285, 24);
            this.associationComboBox.TabIndex = 5;
            this.associationComboBox.UseDefaultTheme = true;
            this.associationComboBox.UseSystemTheme = true;
            this.associationComboBox.ValueMember = null;
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel.Controls.Add(this.isCompletedCheckBox);
            this.flowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel.Location = new System.Drawing.Point(179, 7);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(235, 25);
            this.flowLayoutPanel.TabIndex = 11;
            // 
            // ToDoEditorForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(426, 428);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.associationComboBox);
            this.Controls.Add(this.associatedWithLabel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.priorityComboBox);
            this.Controls.Add(this.priorityLabel);
            this.Controls.Add(this.endDateTimePicker);
            this.Controls.Add(this.endDateLabel);
            this.Controls.Add(this.descriptionTextBox);
            this.Controls.Add(this.flowLayoutPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ToDoEditorForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "To Do";
            this.Load += new System.EventHandler(this.ToDoEditorForm_Load);
            this.flowLayoutPanel.ResumeLayout(false);
            this.flowLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private GarreTix.Controls.ThemedControls.ThemedComboBox priorityComboBox;
        private System.Windows.Forms.Label priorityLabel;
        private System.Windows.Forms.DateTimePicker endDateTimePicker;
        private System.Windows.Forms.Label endDateLabel;
        private System.Windows.Forms.Label descriptionLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox descriptionTextBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.CheckBox isCompletedCheckBox;
        private System.Windows.Forms.Label associatedWithLabel;
        private GarreTix.Controls.ThemedControls.ThemedComboBox associationComboBox;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
    }
}
