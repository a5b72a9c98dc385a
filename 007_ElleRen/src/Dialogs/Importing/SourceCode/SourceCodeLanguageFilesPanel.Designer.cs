namespace ElleRen.Dialogs.Importing.SourceCode
{
    partial class SourceCodeLanguageFilesPanel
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.addProjectButton = new System.Windows.Forms.Button();
            this.addFilesButton = new System.Windows.Forms.Button();
            this.addDirectoryButton = new System.Windows.Forms.Button();
            this.languageLabel = new System.Windows.Forms.Label();
            this.languageComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.SuspendLayout();
            // 
            // addProjectButton
            // 
            this.addProjectButton.Location = new System.Drawing.Point(101, 28);
            this.addProjectButton.Name = "addProjectButton";
            this.addProjectButton.Size = new System.Drawing.Size(93, 23);
            this.addProjectButton.TabIndex = 17;
            this.addProjectButton.Text = "##AddProject";
            this.addProjectButton.UseVisualStyleBackColor = true;
            this.addProjectButton.Click += new System.EventHandler(this.AddProjectButton_Click);
            // 
            // addFilesButton
            // 
            this.addFilesButton.Location = new System.Drawing.Point(299, 28);
            this.addFilesButton.Name = "addFilesButton";
            this.addFilesButton.Size = new System.Drawing.Size(93, 23);
            this.addFilesButton.TabIndex = 18;
            this.addFilesButton.Text = "##AddFiles";
            this.addFilesButton.UseVisualStyleBackColor = true;
            this.addFilesButton.Click += new System.EventHandler(this.AddFilesButton_Click);
            // 
            // addDirectoryButton
            // 
            this.addDirectoryButton.Location = new System.Drawing.Point(200, 28);
            this.addDirectoryButton.Name = "addDirectoryButton";
            this.addDirectoryButton.Size = new System.Drawing.Size(93, 23);
            this.addDirectoryButton.TabIndex = 19;
            this.addDirectoryButton.Text = "##AddDirectory";
            this.addDirectoryButton.UseVisualStyleBackColor = true;
            this.addDirectoryButton.Click += new System.EventHandler(this.AddDirectoryButton_Click);
            // 
            // languageLabel
            // 
            this.languageLabel.AutoSize = true;
            this.languageLabel.Location = new System.Drawing.Point(3, 7);
            this.languageLabel.Name = "languageLabel";
            this.languageLabel.Size = new System.Drawing.Size(69, 13);
            this.languageLabel.TabIndex = 15;
            this.languageLabel.Text = "##Language";
            // 
            // languageComboBox
            // 
            this.languageComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.languageComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.languageComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.languageComboBox.AutoHeight = true;
            this.languageComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.languageComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.languageComboBox.ButtonSize = 20;
            this.languageComboBox.CustomItemDrawing = false;
            this.languageComboBox.DataSource = null;
            this.languageComboBox.DisplayMember = null;
            this.languageComboBox.DropDownHeight = 0;
            this.languageComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.Themed;
            this.languageComboBox.DropDownWidth = 0;
            this.languageComboBox.ItemCreationFunc = null;
            this.languageComboBox.ItemHeight = null;
            this.languageComboBox.ItemOffset = 3;
            this.languageComboBox.ItemPadding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.languageComboBox.Location = new System.Drawing.Point(102, 4);
            this.languageComboBox.MaxDropDownItems = 10;
            this.languageComboBox.MaxLength = 32767;
            this.languageComboBox.Name = "languageComboBox";
            this.languageComboBox.SelectedIndex = -1;
            this.languageComboBox.SelectedItem = null;
            this.languageComboBox.SelectedListItem = null;
            this.languageComboBox.SelectedValue = null;
            this.languageComboBox.SelectionLength = 0;
            this.languageComboBox.SelectionStart = 0;
            this.languageComboBox.ShowBorder = true;
            this.languageComboBox.Size = new System.Drawing.Size(382, 21);
            this.languageComboBox.TabIndex = 16;
            this.languageComboBox.UseDefaultTheme = true;
            this.languageComboBox.UseSystemTheme = true;
            this.languageComboBox.ValueMember = null;
            this.languageComboBox.SelectedIndexChanged += new System.EventHandler(this.LanguageComboBox_SelectedIndexChanged);
            // 
            // SourceCodeLanguageFilesPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.addProjectButton);
            this.Controls.Add(this.addFilesButton);
            this.Controls.Add(this.addDirectoryButton);
            this.Controls.Add(this.languageLabel);
            this.Controls.Add(this.languageComboBox);
            this.Name = "SourceCodeLanguageFilesPanel";
            this.Size = new System.Drawing.Size(487, 55);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button addProjectButton;
        private System.Windows.Forms.Button addFilesButton;
        private System.Windows.Forms.Button addDirectoryButton;
        private System.Windows.Forms.Label languageLabel;
        private GarreTix.Controls.ThemedControls.ThemedComboBox languageComboBox;
    }
}
