namespace ElleRen.Dialogs.Arrange.Distribution
{
    partial class DistributeForm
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
        private void InitializeComponent() {
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.horizontalLeftRadioButton = new System.Windows.Forms.RadioButton();
            this.horizontalSameSpaceRadioButton = new System.Windows.Forms.RadioButton();
            this.horizontalCenterRadioButton = new System.Windows.Forms.RadioButton();
            this.horizontalRightRadioButton = new System.Windows.Forms.RadioButton();
            this.verticalBottomRadioButton = new System.Windows.Forms.RadioButton();
            this.verticalCenterRadioButton = new System.Windows.Forms.RadioButton();
            this.verticalSameSpacesRadioButton = new System.Windows.Forms.RadioButton();
            this.verticalTopRadioButton = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(205, 129);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 8;
            this.okButton.Text = "%%Buttons.Ok";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(286, 129);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // horizontalLeftRadioButton
            // 
            this.horizontalLeftRadioButton.AutoSize = true;
            this.horizontalLeftRadioButton.Location = new System.Drawing.Point(12, 35);
            this.horizontalLeftRadioButton.Name = "horizontalLeftRadioButton";
            this.horizontalLeftRadioButton.Size = new System.Drawing.Size(104, 17);
            this.horizontalLeftRadioButton.TabIndex = 1;
            this.horizontalLeftRadioButton.TabStop = true;
            this.horizontalLeftRadioButton.Text = "##HorizontalLeft";
            this.horizontalLeftRadioButton.UseVisualStyleBackColor = true;
            // 
            // horizontalSameSpaceRadioButton
            // 
            this.horizontalSameSpaceRadioButton.AutoSize = true;
            this.horizontalSameSpaceRadioButton.Location = new System.Drawing.Point(12, 12);
            this.horizontalSameSpaceRadioButton.Name = "horizontalSameSpaceRadioButton";
            this.horizontalSameSpaceRadioButton.Size = new System.Drawing.Size(149, 17);
            this.horizontalSameSpaceRadioButton.TabIndex = 0;
            this.horizontalSameSpaceRadioButton.TabStop = true;
            this.horizontalSameSpaceRadioButton.Text = "##HorizontalSameSpaces";
            this.horizontalSameSpaceRadioButton.UseVisualStyleBackColor = true;
            // 
            // horizontalCenterRadioButton
            // 
            this.horizontalCenterRadioButton.AutoSize = true;
            this.horizontalCenterRadioButton.Location = new System.Drawing.Point(12, 58);
            this.horizontalCenterRadioButton.Name = "horizontalCenterRadioButton";
            this.horizontalCenterRadioButton.Size = new System.Drawing.Size(117, 17);
            this.horizontalCenterRadioButton.TabIndex = 2;
            this.horizontalCenterRadioButton.TabStop = true;
            this.horizontalCenterRadioButton.Text = "##HorizontalCenter";
            this.horizontalCenterRadioButton.UseVisualStyleBackColor = true;
            // 
            // horizontalRightRadioButton
            // 
            this.horizontalRightRadioButton.AutoSize = true;
            this.horizontalRightRadioButton.Location = new System.Drawing.Point(12, 81);
            this.horizontalRightRadioButton.Name = "horizontalRightRadioButton";
            this.horizontalRightRadioButton.Size = new System.Drawing.Size(111, 17);
            this.horizontalRightRadioButton.TabIndex = 3;
            this.horizontalRightRadioButton.TabStop = true;
            this.horizontalRightRadioButton.Text = "##HorizontalRight";
            this.horizontalRightRadioButton.UseVisualStyleBackColor = true;
            // 
            // verticalBottomRadioButton
            // 
            this.verticalBottomRadioButton.AutoSize = true;
            this.verticalBottomRadioButton.Location = new System.Drawing.Point(195, 81);
            this.verticalBottomRadioButton.Name = "verticalBottomRadioButton";
            this.verticalBottomRadioButton.Size = new System.Drawing.Size(107, 17);
            this.verticalBottomRadioButton.TabIndex = 7;
            this.verticalBottomRadioButton.TabStop = true;
            this.verticalBottomRadioButton.Text = "##VerticalBottom";
            this.verticalBottomRadioButton.UseVisualStyleBackColor = true;
            // 
            // verticalCenterRadioButton
            // 
            this.verticalCenterRadioButton.AutoSize = true;
            this.verticalCenterRadioButton.Location = new System.Drawing.Point(195, 58);
            this.verticalCenterRadioButton.Name = "verticalCenterRadioButton";
            this.verticalCenterRadioButton.Size = new System.Drawing.Size(105, 17);
            this.verticalCenterRadioButton.TabIndex = 6;
            this.verticalCenterRadioButton.TabStop = true;
            this.verticalCenterRadioButton.Text = "##VerticalCenter";
            this.verticalCenterRadioButton.UseVisualStyleBackColor = true;
            // 
            // verticalSameSpacesRadioButton
            // 
            this.verticalSameSpacesRadioButton.AutoSize = true;
            this.verticalSameSpacesRadioButton.Location = new System.Drawing.Point(195, 12);
            this.verticalSameSpacesRadioButton.Name = "verticalSameSpacesRadioButton";
            this.verticalSameSpacesRadioButton.Size = new System.Drawing.Size(137, 17);
            this.verticalSameSpacesRadioButton.TabIndex = 4;
            this.verticalSameSpacesRadioButton.TabStop = true;
            this.verticalSameSpacesRadioButton.Text = "##VerticalSameSpaces";
            this.verticalSameSpacesRadioButton.UseVisualStyleBackColor = true;
            // 
            // verticalTopRadioButton
            // 
            this.verticalTopRadioButton.AutoSize = true;
            this.verticalTopRadioButton.Location = new System.Drawing.Point(195, 35);
            this.verticalTopRadioButton.Name = "verticalTopRadioButton";
            this.verticalTopRadioButton.Size = new System.Drawing.Size(93, 17);
            this.verticalTopRadioButton.TabIndex = 5;
            this.verticalTopRadioButton.TabStop = true;
            this.verticalTopRadioButton.Text = "##VerticalTop";
            this.verticalTopRadioButton.UseVisualStyleBackColor = true;
            // 
            // DistributeForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(373, 164);
            this.Controls.Add(this.verticalBottomRadioButton);
            this.Controls.Add(this.verticalCenterRadioButton);
            this.Controls.Add(this.verticalSameSpacesRadioButton);
            this.Controls.Add(this.verticalTopRadioButton);
            this.Controls.Add(this.horizontalRightRadioButton);
            this.Controls.Add(this.horizontalCenterRadioButton);
            this.Controls.Add(this.horizontalSameSpaceRadioButton);
            this.Controls.Add(this.horizontalLeftRadioButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DistributeForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DistributeForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.RadioButton horizontalLeftRadioButton;
        private System.Windows.Forms.RadioButton horizontalSameSpaceRadioButton;
        private System.Windows.Forms.RadioButton horizontalCenterRadioButton;
        private System.Windows.Forms.RadioButton horizontalRightRadioButton;
        private System.Windows.Forms.RadioButton verticalBottomRadioButton;
        private System.Windows.Forms.RadioButton verticalCenterRadioButton;
        private System.Windows.Forms.RadioButton verticalSameSpacesRadioButton;
        private System.Windows.Forms.RadioButton verticalTopRadioButton;
    }
}
