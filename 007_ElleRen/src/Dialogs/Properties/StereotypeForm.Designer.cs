namespace ElleRen.Dialogs.Properties
{
    partial class StereotypeForm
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
            okButton = new System.Windows.Forms.Button();
            cancelButton = new System.Windows.Forms.Button();
            nameComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            nameLabel = new System.Windows.Forms.Label();
            saveCheckBox = new System.Windows.Forms.CheckBox();
            SuspendLayout();
            // 
            // okButton
            // 
            okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            okButton.Location = new System.Drawing.Point(229, 66);
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(75, 23);
            okButton.TabIndex = 2;
            okButton.Text = "%%Buttons.OK";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += okButton_Click;
            // 
            // cancelButton
            // 
            cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(310, 66);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.TabIndex = 3;
            cancelButton.Text = "%%Buttons.Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            // 
            // nameComboBox
            // 
            nameComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            nameComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            nameComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            nameComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDown;
            nameComboBox.Location = new System.Drawing.Point(74, 12);
            nameComboBox.Name = "nameComboBox";
            nameComboBox.Size = new System.Drawing.Size(311, 21);
            nameComboBox.TabIndex = 0;
            nameComboBox.TextChanged += nameText_TextChanged;
            // 
            // nameLabel
            // 
            nameLabel.AutoSize = true;
            nameLabel.Location = new System.Drawing.Point(9, 15);
            nameLabel.Name = "nameLabel";
            nameLabel.Size = new System.Drawing.Size(49, 13);
            nameLabel.TabIndex = 5;
            nameLabel.Text = "##Name";
            // 
            // saveCheckBox
            // 
            saveCheckBox.AutoSize = true;
            saveCheckBox.Location = new System.Drawing.Point(74, 39);
            saveCheckBox.Name = "saveCheckBox";
            saveCheckBox.Size = new System.Drawing.Size(145, 17);
            saveCheckBox.TabIndex = 1;
            saveCheckBox.Text = "##SaveToStereotypeList";
            saveCheckBox.UseVisualStyleBackColor = true;
            // 
            // StereotypeForm
            // 
            AcceptButton = okButton;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(397, 101);
            Controls.Add(saveCheckBox);
            Controls.Add(nameLabel);
            Controls.Add(nameComboBox);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Location = new System.Drawing.Point(0, 0);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "StereotypeForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Stereotype";
            Load += new System.EventHandler(StereotypeForm_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.CheckBox saveCheckBox;
        private GarreTix.Controls.ThemedControls.ThemedComboBox nameComboBox;
    }
}
