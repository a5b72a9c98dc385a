namespace ElleRen.Editors.DecisionTableEditor
{
    partial class ConditionForm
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
                        this.okButton = new System.Windows.Forms.Button();
                        this.cancelButton = new System.Windows.Forms.Button();
                        this.nameTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
                        this.nameLabel = new System.Windows.Forms.Label();
                        this.textRadioButton = new System.Windows.Forms.RadioButton();
                        this.numberRadioButton = new System.Windows.Forms.RadioButton();
                        this.yesNoRadioButton = new System.Windows.Forms.RadioButton();
                        this.yesNoUnknownRadioButton = new System.Windows.Forms.RadioButton();
                        this.dateRadioButton = new System.Windows.Forms.RadioButton();
                        this.timeRadioButton = new System.Windows.Forms.RadioButton();
                        this.customRadioButton = new System.Windows.Forms.RadioButton();
                        this.customChoicesTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            SuspendLayout();
            // 
            // okButton
            // 
                        this.okButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
                        this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
                        this.okButton.Location = new System.Drawing.Point(245, 326);
                        this.okButton.Name = "okButton";
                        this.okButton.Size = new System.Drawing.Size(75, 23);
                        this.okButton.TabIndex = 10;
                        this.okButton.Text = "%%Buttons.Ok";
                        this.okButton.UseVisualStyleBackColor = true;
                        this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
                        this.cancelButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
                        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                        this.cancelButton.Location = new System.Drawing.Point(326, 326);
                        this.cancelButton.Name = "cancelButton";
                        this.cancelButton.Size = new System.Drawing.Size(75, 23);
                        this.cancelButton.TabIndex = 11;
                        this.cancelButton.Text = "%%Buttons.Cancel";
                        this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // nameTextBox
            // 
                        this.nameTextBox.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
                        this.nameTextBox.Location = new System.Drawing.Point(111, 12);
                        this.nameTextBox.Name = "nameTextBox";
                        this.nameTextBox.Size = new System.Drawing.Size(290, 20);
                        this.nameTextBox.TabIndex = 1;
            // 
            // nameLabel
            // 
                        this.nameLabel.AutoSize = true;
                        this.nameLabel.Location = new System.Drawing.Point(12, 15);
                        this.nameLabel.Name = "nameLabel";
                        this.nameLabel.Size = new System.Drawing.Size(49, 13);
                        this.nameLabel.TabIndex = 0;
                        this.nameLabel.Text = "##Name";
            // 
            // textRadioButton
            // 
                        this.textRadioButton.AutoSize = true;
                        this.textRadioButton.Location = new System.Drawing.Point(111, 117);
                        this.textRadioButton.Name = "textRadioButton";
                        this.textRadioButton.Size = new System.Drawing.Size(60, 17);
                        this.textRadioButton.TabIndex = 5;
                        this.textRadioButton.TabStop = true;
                        this.textRadioButton.Text = "##Text";
                        this.textRadioButton.UseVisualStyleBackColor = true;
            // 
            // numberRadioButton
            // 
                        this.numberRadioButton.AutoSize = true;
                        this.numberRadioButton.Location = new System.Drawing.Point(111, 94);
                        this.numberRadioButton.Name = "numberRadioButton";
                        this.numberRadioButton.Size = new System.Drawing.Size(76, 17);
                        this.numberRadioButton.TabIndex = 4;
                        this.numberRadioButton.TabStop = true;
                        this.numberRadioButton.Text = "##Number";
                        this.numberRadioButton.UseVisualStyleBackColor = true;
            // 
            // yesNoRadioButton
            // 
                        this.yesNoRadioButton.AutoSize = true;
                        this.yesNoRadioButton.Checked = true;
                        this.yesNoRadioButton.Location = new System.Drawing.Point(111, 48);
                        this.yesNoRadioButton.Name = "yesNoRadioButton";
                        this.yesNoRadioButton.Size = new System.Drawing.Size(71, 17);
                        this.yesNoRadioButton.TabIndex = 2;
                        this.yesNoRadioButton.TabStop = true;
                        this.yesNoRadioButton.Text = "##YesNo";
                        this.yesNoRadioButton.UseVisualStyleBackColor = true;
            // 
            // yesNoUnknownRadioButton
            // 
                        this.yesNoUnknownRadioButton.AutoSize = true;
                        this.yesNoUnknownRadioButton.Location = new System.Drawing.Point(111, 71);
                        this.yesNoUnknownRadioButton.Name = "yesNoUnknownRadioButton";
                        this.yesNoUnknownRadioButton.Size = new System.Drawing.Size(117, 17);
                        this.yesNoUnknownRadioButton.TabIndex = 3;
                        this.yesNoUnknownRadioButton.TabStop = true;
                        this.yesNoUnknownRadioButton.Text = "##YesNoUnknown";
                        this.yesNoUnknownRadioButton.UseVisualStyleBackColor = true;
            // 
            // dateRadioButton
            // 
                        this.dateRadioButton.AutoSize = true;
                        this.dateRadioButton.Location = new System.Drawing.Point(111, 140);
                        this.dateRadioButton.Name = "dateRadioButton";
                        this.dateRadioButton.Size = new System.Drawing.Size(62, 17);
                        this.dateRadioButton.TabIndex = 6;
                        this.dateRadioButton.TabStop = true;
                        this.dateRadioButton.Text = "##Date";
                        this.dateRadioButton.UseVisualStyleBackColor = true;
            // 
            // timeRadioButton
            // 
                        this.timeRadioButton.AutoSize = true;
                        this.timeRadioButton.Location = new System.Drawing.Point(111, 163);
                        this.timeRadioButton.Name = "timeRadioButton";
                        this.timeRadioButton.Size = new System.Drawing.Size(62, 17);
                        this.timeRadioButton.TabIndex = 7;
                        this.timeRadioButton.TabStop = true;
                        this.timeRadioButton.Text = "##Time";
                        this.timeRadioButton.UseVisualStyleBackColor = true;
            // 
            // customRadioButton
            // 
                        this.customRadioButton.AutoSize = true;
                        this.customRadioButton.Location = new System.Drawing.Point(111, 186);
                        this.customRadioButton.Name = "customRadioButton";
                        this.customRadioButton.Size = new System.Drawing.Size(107, 17);
                        this.customRadioButton.TabIndex = 8;
                        this.customRadioButton.TabStop = true;
                        this.customRadioButton.Text = "##CustomChoice";
                        this.customRadioButton.UseVisualStyleBackColor = true;
                        this.customRadioButton.CheckedChanged += new System.EventHandler(this.customRadioButton_CheckedChanged);
            // 
            // customChoicesTextBox
            // 
                        this.customChoicesTextBox.AcceptsReturn = true;
                        this.customChoicesTextBox.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
                        this.customChoicesTextBox.Enabled = false;
                        this.customChoicesTextBox.Location = new System.Drawing.Point(138, 209);
                        this.customChoicesTextBox.Multiline = true;
                        this.customChoicesTextBox.Name = "customChoicesTextBox";
                        this.customChoicesTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
                        this.customChoicesTextBox.Size = new System.Drawing.Size(263, 97);
                        this.customChoicesTextBox.TabIndex = 9;
            // 
            // ConditionForm
            // 
            AcceptButton = this.okButton;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            CancelButton = this.cancelButton;
            ClientSize = new System.Drawing.Size(413, 361);
                        Controls.Add(this.customChoicesTextBox);
            Controls.Add(this.customRadioButton);
            Controls.Add(this.timeRadioButton);
            Controls.Add(this.dateRadioButton);
            Controls.Add(this.yesNoUnknownRadioButton);
            Controls.Add(this.yesNoRadioButton);
            Controls.Add(this.numberRadioButton);
            Controls.Add(this.textRadioButton);
            Controls.Add(this.nameTextBox);
            Controls.Add(this.nameLabel);
            Controls.Add(this.okButton);
            Controls.Add(this.cancelButton);
            Location = new System.Drawing.Point(0, 0);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ConditionForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "ConditionForm";
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private GarreTix.Controls.ThemedControls.ThemedTextBox nameTextBox;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.RadioButton textRadioButton;
        private System.Windows.Forms.RadioButton numberRadioButton;
        private System.Windows.Forms.RadioButton yesNoRadioButton;
        private System.Windows.Forms.RadioButton yesNoUnknownRadioButton;
        private System.Windows.Forms.RadioButton dateRadioButton;
        private System.Windows.Forms.RadioButton timeRadioButton;
        private System.Windows.Forms.RadioButton customRadioButton;
        private GarreTix.Controls.ThemedControls.ThemedTextBox customChoicesTextBox;
    }
}
