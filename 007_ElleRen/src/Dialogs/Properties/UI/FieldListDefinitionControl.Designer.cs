namespace ElleRen.Dialogs.Properties.UI
{
    partial class FieldListDefinitionControl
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
            this.chooseButton = new System.Windows.Forms.Button();
            this.classifierTextBox = new System.Windows.Forms.TextBox();
            this.classifierLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // chooseButton
            // 
            this.chooseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chooseButton.Location = new System.Drawing.Point(363, 3);
            this.chooseButton.Name = "chooseButton";
            this.chooseButton.Size = new System.Drawing.Size(26, 23);
            this.chooseButton.TabIndex = 2;
            this.chooseButton.Text = "...";
            this.chooseButton.UseVisualStyleBackColor = true;
            this.chooseButton.Click += new System.EventHandler(this.chooseButton_Click);
            // 
            // classifierTextBox
            // 
            this.classifierTextBox.AcceptsReturn = true;
            this.classifierTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.classifierTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.classifierTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.classifierTextBox.Location = new System.Drawing.Point(105, 5);
            this.classifierTextBox.Name = "classifierTextBox";
            this.classifierTextBox.Size = new System.Drawing.Size(252, 20);
            this.classifierTextBox.TabIndex = 1;
            this.classifierTextBox.TextChanged += new System.EventHandler(this.classifierTextBox_TextChanged);
            // 
            // classifierLabel
            // 
            this.classifierLabel.AutoSize = true;
            this.classifierLabel.Location = new System.Drawing.Point(3, 8);
            this.classifierLabel.Name = "classifierLabel";
            this.classifierLabel.Size = new System.Drawing.Size(62, 13);
            this.classifierLabel.TabIndex = 0;
            this.classifierLabel.Text = "##Classifier";
            // 
            // FieldListDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.chooseButton);
            this.Controls.Add(this.classifierTextBox);
            this.Controls.Add(this.classifierLabel);
            this.Name = "FieldListDefinitionControl";
            this.Size = new System.Drawing.Size(392, 80);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button chooseButton;
        private System.Windows.Forms.TextBox classifierTextBox;
        private System.Windows.Forms.Label classifierLabel;
    }
}
