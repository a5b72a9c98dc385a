using GarreTix.Localization;

namespace ElleRen.Dialogs.Properties.UI {
    partial class WindowDefinitionControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.showMinimizeButtonCheckBox = new System.Windows.Forms.CheckBox();
            this.showMaximizeButtonCheckBox = new System.Windows.Forms.CheckBox();
            this.showCloseButtonCheckBox = new System.Windows.Forms.CheckBox();
            this.showSizeGripCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // showMinimizeButtonCheckBox
            // 
            this.showMinimizeButtonCheckBox.AutoSize = true;
            this.showMinimizeButtonCheckBox.Location = new System.Drawing.Point(3, 3);
            this.showMinimizeButtonCheckBox.Name = "showMinimizeButtonCheckBox";
            this.showMinimizeButtonCheckBox.Size = new System.Drawing.Size(138, 17);
            this.showMinimizeButtonCheckBox.TabIndex = 0;
            this.showMinimizeButtonCheckBox.Text = "##ShowMinimizeButton";
            this.showMinimizeButtonCheckBox.UseVisualStyleBackColor = true;
            this.showMinimizeButtonCheckBox.CheckedChanged += new System.EventHandler(this.showMinimizeButtonCheckBox_CheckedChanged);
            // 
            // showMaximizeButtonCheckBox
            // 
            this.showMaximizeButtonCheckBox.AutoSize = true;
            this.showMaximizeButtonCheckBox.Location = new System.Drawing.Point(3, 26);
            this.showMaximizeButtonCheckBox.Name = "showMaximizeButtonCheckBox";
            this.showMaximizeButtonCheckBox.Size = new System.Drawing.Size(141, 17);
            this.showMaximizeButtonCheckBox.TabIndex = 0;
            this.showMaximizeButtonCheckBox.Text = "##ShowMaximizeButton";
            this.showMaximizeButtonCheckBox.UseVisualStyleBackColor = true;
            this.showMaximizeButtonCheckBox.CheckedChanged += new System.EventHandler(this.showMaximizeButtonCheckBox_CheckedChanged);
            // 
            // showCloseButtonCheckBox
            // 
            this.showCloseButtonCheckBox.AutoSize = true;
            this.showCloseButtonCheckBox.Location = new System.Drawing.Point(3, 49);
            this.showCloseButtonCheckBox.Name = "showCloseButtonCheckBox";
            this.showCloseButtonCheckBox.Size = new System.Drawing.Size(124, 17);
            this.showCloseButtonCheckBox.TabIndex = 0;
            this.showCloseButtonCheckBox.Text = "##ShowCloseButton";
            this.showCloseButtonCheckBox.UseVisualStyleBackColor = true;
            this.showCloseButtonCheckBox.CheckedChanged += new System.EventHandler(this.showCloseButtonCheckBox_CheckedChanged);
            // 
            // showSizeGripCheckBox
            // 
            this.showSizeGripCheckBox.AutoSize = true;
            this.showSizeGripCheckBox.Location = new System.Drawing.Point(3, 72);
            this.showSizeGripCheckBox.Name = "showSizeGripCheckBox";
            this.showSizeGripCheckBox.Size = new System.Drawing.Size(106, 17);
            this.showSizeGripCheckBox.TabIndex = 1;
            this.showSizeGripCheckBox.Text = "##ShowSizeGrip";
            this.showSizeGripCheckBox.UseVisualStyleBackColor = true;
            this.showSizeGripCheckBox.CheckedChanged += new System.EventHandler(this.showSizeGripCheckBox_CheckedChanged);
            // 
            // WindowDefinitionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.showSizeGripCheckBox);
            this.Controls.Add(this.showCloseButtonCheckBox);
            this.Controls.Add(this.showMaximizeButtonCheckBox);
            this.Controls.Add(this.showMinimizeButtonCheckBox);
            this.Name = "WindowDefinitionControl";
            this.Size = new System.Drawing.Size(367, 144);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox showMinimizeButtonCheckBox;
        private System.Windows.Forms.CheckBox showMaximizeButtonCheckBox;
        private System.Windows.Forms.CheckBox showCloseButtonCheckBox;
        private System.Windows.Forms.CheckBox showSizeGripCheckBox;

    }
}
