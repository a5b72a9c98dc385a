namespace ElleRen.Dialogs.Properties
{
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Drawing;

    partial class ExtendDefinitionControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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

        private void InitializeComponent()
        {
            this.extensionPointLabel = new System.Windows.Forms.Label();
            this.extensionPointText = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // extensionPointLabel
            // 
            this.extensionPointLabel.AutoSize = true;
            this.extensionPointLabel.Location = new System.Drawing.Point(3, 6);
            this.extensionPointLabel.Name = "extensionPointLabel";
            this.extensionPointLabel.Size = new System.Drawing.Size(82, 13);
            this.extensionPointLabel.TabIndex = 10;
            this.extensionPointLabel.Text = "Extension point:";
            // 
            // extensionPointText
            // 
            this.extensionPointText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
            this.extensionPointText.Location = new System.Drawing.Point(126, 3);
            this.extensionPointText.Name = "extensionPointText";
            this.extensionPointText.Size = new System.Drawing.Size(198, 20);
            this.extensionPointText.TabIndex = 13;
            this.extensionPointText.TextChanged += new System.EventHandler(this.extensionPointText_TextChanged);
            // 
            // ExtendDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.extensionPointText);
            this.Controls.Add(this.extensionPointLabel);
            this.Name = "ExtendDefinitionControl";
            this.Size = new System.Drawing.Size(327, 73);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label extensionPointLabel;
        private System.Windows.Forms.TextBox extensionPointText;

    }
}
