namespace ElleRen.Dialogs.Properties.UI
{
    partial class CheckBoxDefinitionControl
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
            this.checkedRadioButton = new System.Windows.Forms.RadioButton();
            this.uncheckedRadioButton = new System.Windows.Forms.RadioButton();
            this.indeterminateRadioButton = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // checkedRadioButton
            // 
            this.checkedRadioButton.AutoSize = true;
            this.checkedRadioButton.Location = new System.Drawing.Point(3, 3);
            this.checkedRadioButton.Name = "checkedRadioButton";
            this.checkedRadioButton.Size = new System.Drawing.Size(82, 17);
            this.checkedRadioButton.TabIndex = 0;
            this.checkedRadioButton.TabStop = true;
            this.checkedRadioButton.Text = "##Checked";
            this.checkedRadioButton.UseVisualStyleBackColor = true;
            this.checkedRadioButton.CheckedChanged += new System.EventHandler(this.checkedRadioButton_CheckedChanged);
            // 
            // uncheckedRadioButton
            // 
            this.uncheckedRadioButton.AutoSize = true;
            this.uncheckedRadioButton.Location = new System.Drawing.Point(3, 26);
            this.uncheckedRadioButton.Name = "uncheckedRadioButton";
            this.uncheckedRadioButton.Size = new System.Drawing.Size(95, 17);
            this.uncheckedRadioButton.TabIndex = 1;
            this.uncheckedRadioButton.TabStop = true;
            this.uncheckedRadioButton.Text = "##Unchecked";
            this.uncheckedRadioButton.UseVisualStyleBackColor = true;
            this.uncheckedRadioButton.CheckedChanged += new System.EventHandler(this.uncheckedRadioButton_CheckedChanged);
            // 
            // indeterminateRadioButton
            // 
            this.indeterminateRadioButton.AutoSize = true;
            this.indeterminateRadioButton.Location = new System.Drawing.Point(3, 49);
            this.indeterminateRadioButton.Name = "indeterminateRadioButton";
            this.indeterminateRadioButton.Size = new System.Drawing.Size(103, 17);
            this.indeterminateRadioButton.TabIndex = 2;
            this.indeterminateRadioButton.TabStop = true;
            this.indeterminateRadioButton.Text = "##Indeterminate";
            this.indeterminateRadioButton.UseVisualStyleBackColor = true;
            this.indeterminateRadioButton.CheckedChanged += new System.EventHandler(this.indeterminateRadioButton_CheckedChanged);
            // 
            // CheckBoxDefinitionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.indeterminateRadioButton);
            this.Controls.Add(this.uncheckedRadioButton);
            this.Controls.Add(this.checkedRadioButton);
            this.Name = "CheckBoxDefinitionControl";
            this.Size = new System.Drawing.Size(284, 82);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton checkedRadioButton;
        private System.Windows.Forms.RadioButton uncheckedRadioButton;
        private System.Windows.Forms.RadioButton indeterminateRadioButton;
    }
}
