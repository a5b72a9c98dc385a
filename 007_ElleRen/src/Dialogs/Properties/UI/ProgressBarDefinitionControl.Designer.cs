namespace ElleRen.Dialogs.Properties.UI
{
    partial class ProgressBarDefinitionControl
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
            this.blockRadioButton = new System.Windows.Forms.RadioButton();
            this.continiousRadioButton = new System.Windows.Forms.RadioButton();
            this.marqueeRadioButton = new System.Windows.Forms.RadioButton();
            this.progressValueTextBox = new System.Windows.Forms.TextBox();
            this.progressValueLabel = new System.Windows.Forms.Label();
            this.progressTypeGroupBox = new System.Windows.Forms.GroupBox();
            this.showPercentageCheckBox = new System.Windows.Forms.CheckBox();
            this.progressTypeGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // blockRadioButton
            // 
            this.blockRadioButton.AutoSize = true;
            this.blockRadioButton.Location = new System.Drawing.Point(6, 19);
            this.blockRadioButton.Name = "blockRadioButton";
            this.blockRadioButton.Size = new System.Drawing.Size(66, 17);
            this.blockRadioButton.TabIndex = 0;
            this.blockRadioButton.TabStop = true;
            this.blockRadioButton.Text = "##Block";
            this.blockRadioButton.UseVisualStyleBackColor = true;
            this.blockRadioButton.CheckedChanged += new System.EventHandler(this.blockRadioButton_CheckedChanged);
            // 
            // continiousRadioButton
            // 
            this.continiousRadioButton.AutoSize = true;
            this.continiousRadioButton.Location = new System.Drawing.Point(6, 42);
            this.continiousRadioButton.Name = "continiousRadioButton";
            this.continiousRadioButton.Size = new System.Drawing.Size(88, 17);
            this.continiousRadioButton.TabIndex = 0;
            this.continiousRadioButton.TabStop = true;
            this.continiousRadioButton.Text = "##Continious";
            this.continiousRadioButton.UseVisualStyleBackColor = true;
            this.continiousRadioButton.CheckedChanged += new System.EventHandler(this.continiousRadioButton_CheckedChanged);
            // 
            // marqueeRadioButton
            // 
            this.marqueeRadioButton.AutoSize = true;
            this.marqueeRadioButton.Location = new System.Drawing.Point(6, 65);
            this.marqueeRadioButton.Name = "marqueeRadioButton";
            this.marqueeRadioButton.Size = new System.Drawing.Size(81, 17);
            this.marqueeRadioButton.TabIndex = 0;
            this.marqueeRadioButton.TabStop = true;
            this.marqueeRadioButton.Text = "##Marquee";
            this.marqueeRadioButton.UseVisualStyleBackColor = true;
            this.marqueeRadioButton.CheckedChanged += new System.EventHandler(this.marqueeRadioButton_CheckedChanged);
            // 
            // progressValueTextBox
            // 
            this.progressValueTextBox.Location = new System.Drawing.Point(103, 100);
            this.progressValueTextBox.Name = "progressValueTextBox";
            this.progressValueTextBox.Size = new System.Drawing.Size(100, 20);
            this.progressValueTextBox.TabIndex = 1;
            this.progressValueTextBox.TextChanged += new System.EventHandler(this.progressValueTextBox_TextChanged);
            // 
            // progressValueLabel
            // 
            this.progressValueLabel.AutoSize = true;
            this.progressValueLabel.Location = new System.Drawing.Point(6, 103);
            this.progressValueLabel.Name = "progressValueLabel";
            this.progressValueLabel.Size = new System.Drawing.Size(48, 13);
            this.progressValueLabel.TabIndex = 2;
            this.progressValueLabel.Text = "##Value";
            // 
            // progressTypeGroupBox
            // 
            this.progressTypeGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressTypeGroupBox.Controls.Add(this.blockRadioButton);
            this.progressTypeGroupBox.Controls.Add(this.continiousRadioButton);
            this.progressTypeGroupBox.Controls.Add(this.marqueeRadioButton);
            this.progressTypeGroupBox.Location = new System.Drawing.Point(3, 3);
            this.progressTypeGroupBox.Name = "progressTypeGroupBox";
            this.progressTypeGroupBox.Size = new System.Drawing.Size(314, 91);
            this.progressTypeGroupBox.TabIndex = 3;
            this.progressTypeGroupBox.TabStop = false;
            this.progressTypeGroupBox.Text = "##Type";
            // 
            // showPercentageCheckBox
            // 
            this.showPercentageCheckBox.AutoSize = true;
            this.showPercentageCheckBox.Location = new System.Drawing.Point(3, 126);
            this.showPercentageCheckBox.Name = "showPercentageCheckBox";
            this.showPercentageCheckBox.Size = new System.Drawing.Size(122, 17);
            this.showPercentageCheckBox.TabIndex = 4;
            this.showPercentageCheckBox.Text = "##ShowPercentage";
            this.showPercentageCheckBox.UseVisualStyleBackColor = true;
            this.showPercentageCheckBox.CheckedChanged += new System.EventHandler(this.showPercentageCheckBox_CheckedChanged);
            // 
            // ProgressBarDefinitionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.showPercentageCheckBox);
            this.Controls.Add(this.progressTypeGroupBox);
            this.Controls.Add(this.progressValueLabel);
            this.Controls.Add(this.progressValueTextBox);
            this.Name = "ProgressBarDefinitionControl";
            this.Size = new System.Drawing.Size(320, 150);
            this.progressTypeGroupBox.ResumeLayout(false);
            this.progressTypeGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton blockRadioButton;
        private System.Windows.Forms.RadioButton continiousRadioButton;
        private System.Windows.Forms.RadioButton marqueeRadioButton;
        private System.Windows.Forms.TextBox progressValueTextBox;
        private System.Windows.Forms.Label progressValueLabel;
        private System.Windows.Forms.GroupBox progressTypeGroupBox;
        private System.Windows.Forms.CheckBox showPercentageCheckBox;
    }
}
