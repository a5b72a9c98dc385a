namespace ElleRen.Controls.TypeSetChoice
{
    partial class TypeSetPicker
    {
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
            this.typeSetComboBox = new System.Windows.Forms.ComboBox();
            this.chooseButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // typeSetComboBox
            // 
            this.typeSetComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.typeSetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.typeSetComboBox.FormattingEnabled = true;
            this.typeSetComboBox.Location = new System.Drawing.Point(0, 0);
            this.typeSetComboBox.Name = "typeSetComboBox";
            this.typeSetComboBox.Size = new System.Drawing.Size(272, 21);
            this.typeSetComboBox.TabIndex = 6;
            this.typeSetComboBox.SelectedIndexChanged += new System.EventHandler(this.typeSetComboBox_SelectedIndexChanged);
            // 
            // chooseButton
            // 
            this.chooseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chooseButton.Location = new System.Drawing.Point(278, 0);
            this.chooseButton.Name = "chooseButton";
            this.chooseButton.Size = new System.Drawing.Size(33, 23);
            this.chooseButton.TabIndex = 7;
            this.chooseButton.Text = "...";
            this.chooseButton.UseVisualStyleBackColor = true;
            this.chooseButton.Click += new System.EventHandler(this.chooseButton_Click);
            // 
            // TypeSetPicker
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.chooseButton);
            this.Controls.Add(this.typeSetComboBox);
            this.Name = "TypeSetPicker";
            this.Size = new System.Drawing.Size(311, 24);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox typeSetComboBox;
        private System.Windows.Forms.Button chooseButton;
    }
}
