namespace ElleRen.Dialogs.Properties.UI
{
    public partial class RadioButtonDefinitionControl : PropertiesEditorPage, GarreTix.Localization.ILocalizable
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
            this.checkedCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkedCheckBox
            // 
            this.checkedCheckBox.AutoSize = true;
            this.checkedCheckBox.Location = new System.Drawing.Point(3, 3);
            this.checkedCheckBox.Name = "checkedCheckBox";
            this.checkedCheckBox.Size = new System.Drawing.Size(83, 17);
            this.checkedCheckBox.TabIndex = 0;
            this.checkedCheckBox.Text = "##Checked";
            this.checkedCheckBox.UseVisualStyleBackColor = true;
            this.checkedCheckBox.CheckedChanged += new System.EventHandler(this.checkedCheckBox_CheckedChanged);
            // 
            // RadioButtonDefinitionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.checkedCheckBox);
            this.Name = "RadioButtonDefinitionControl";
            this.Size = new System.Drawing.Size(284, 82);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkedCheckBox;

    }
}
