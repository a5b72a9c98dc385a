namespace ElleRen.Dialogs.Arrange.Bounds
{
    partial class CustomMoveForm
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
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.rightLabel = new System.Windows.Forms.Label();
            this.rightTextBox = new System.Windows.Forms.TextBox();
            this.downTextBox = new System.Windows.Forms.TextBox();
            this.downLabel = new System.Windows.Forms.Label();
            this.leftTextBox = new System.Windows.Forms.TextBox();
            this.leftLabel = new System.Windows.Forms.Label();
            this.upTextBox = new System.Windows.Forms.TextBox();
            this.upLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(196, 138);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(115, 138);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "%%Buttons.OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // rightLabel
            // 
            this.rightLabel.AutoSize = true;
            this.rightLabel.Location = new System.Drawing.Point(12, 15);
            this.rightLabel.Name = "rightLabel";
            this.rightLabel.Size = new System.Drawing.Size(46, 13);
            this.rightLabel.TabIndex = 5;
            this.rightLabel.Text = "##Right";
            // 
            // rightTextBox
            // 
            this.rightTextBox.Location = new System.Drawing.Point(117, 12);
            this.rightTextBox.Name = "rightTextBox";
            this.rightTextBox.Size = new System.Drawing.Size(154, 20);
            this.rightTextBox.TabIndex = 6;
            this.rightTextBox.TextChanged += new System.EventHandler(this.rightTextBox_TextChanged);
            // 
            // downTextBox
            // 
            this.downTextBox.Location = new System.Drawing.Point(117, 38);
            this.downTextBox.Name = "downTextBox";
            this.downTextBox.Size = new System.Drawing.Size(154, 20);
            this.downTextBox.TabIndex = 8;
            this.downTextBox.TextChanged += new System.EventHandler(this.downTextBox_TextChanged);
            // 
            // downLabel
            // 
            this.downLabel.AutoSize = true;
            this.downLabel.Location = new System.Drawing.Point(12, 41);
            this.downLabel.Name = "downLabel";
            this.downLabel.Size = new System.Drawing.Size(49, 13);
            this.downLabel.TabIndex = 7;
            this.downLabel.Text = "##Down";
            // 
            // leftTextBox
            // 
            this.leftTextBox.Location = new System.Drawing.Point(117, 64);
            this.leftTextBox.Name = "leftTextBox";
            this.leftTextBox.Size = new System.Drawing.Size(154, 20);
            this.leftTextBox.TabIndex = 10;
            this.leftTextBox.TextChanged += new System.EventHandler(this.leftTextBox_TextChanged);
            // 
            // leftLabel
            // 
            this.leftLabel.AutoSize = true;
            this.leftLabel.Location = new System.Drawing.Point(12, 67);
            this.leftLabel.Name = "leftLabel";
            this.leftLabel.Size = new System.Drawing.Size(39, 13);
            this.leftLabel.TabIndex = 9;
            this.leftLabel.Text = "##Left";
            // 
            // upTextBox
            // 
            this.upTextBox.Location = new System.Drawing.Point(117, 90);
            this.upTextBox.Name = "upTextBox";
            this.upTextBox.Size = new System.Drawing.Size(154, 20);
            this.upTextBox.TabIndex = 12;
            this.upTextBox.TextChanged += new System.EventHandler(this.upTextBox_TextChanged);
            // 
            // upLabel
            // 
            this.upLabel.AutoSize = true;
            this.upLabel.Location = new System.Drawing.Point(12, 93);
            this.upLabel.Name = "upLabel";
            this.upLabel.Size = new System.Drawing.Size(35, 13);
            this.upLabel.TabIndex = 11;
            this.upLabel.Text = "##Up";
            // 
            // CustomMoveForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(283, 173);
            this.Controls.Add(this.upTextBox);
            this.Controls.Add(this.upLabel);
            this.Controls.Add(this.leftTextBox);
            this.Controls.Add(this.leftLabel);
            this.Controls.Add(this.downTextBox);
            this.Controls.Add(this.downLabel);
            this.Controls.Add(this.rightTextBox);
            this.Controls.Add(this.rightLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomMoveForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Custom Move";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Label rightLabel;
        private System.Windows.Forms.TextBox rightTextBox;
        private System.Windows.Forms.TextBox downTextBox;
        private System.Windows.Forms.Label downLabel;
        private System.Windows.Forms.TextBox leftTextBox;
        private System.Windows.Forms.Label leftLabel;
        private System.Windows.Forms.TextBox upTextBox;
        private System.Windows.Forms.Label upLabel;
    }
}
