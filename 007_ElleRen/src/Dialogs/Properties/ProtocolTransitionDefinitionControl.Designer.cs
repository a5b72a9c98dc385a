namespace ElleRen.Dialogs.Properties
{
    partial class ProtocolTransitionDefinitionControl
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
            this.preConditionTextBox = new System.Windows.Forms.TextBox();
            this.preconditionLabel = new System.Windows.Forms.Label();
            this.operationLabel = new System.Windows.Forms.Label();
            this.postConditionTextBox = new System.Windows.Forms.TextBox();
            this.postconditionLabel = new System.Windows.Forms.Label();
            this.operationComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // preConditionTextBox
            // 
            this.preConditionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.preConditionTextBox.Location = new System.Drawing.Point(132, 3);
            this.preConditionTextBox.Name = "preConditionTextBox";
            this.preConditionTextBox.Size = new System.Drawing.Size(285, 20);
            this.preConditionTextBox.TabIndex = 1;
            this.preConditionTextBox.TextChanged += new System.EventHandler(this.preConditionTextBox_TextChanged);
            // 
            // preconditionLabel
            // 
            this.preconditionLabel.AutoSize = true;
            this.preconditionLabel.Location = new System.Drawing.Point(3, 6);
            this.preconditionLabel.Name = "preconditionLabel";
            this.preconditionLabel.Size = new System.Drawing.Size(72, 13);
            this.preconditionLabel.TabIndex = 0;
            this.preconditionLabel.Text = "Pre-condition:";
            // 
            // operationLabel
            // 
            this.operationLabel.AutoSize = true;
            this.operationLabel.Location = new System.Drawing.Point(3, 32);
            this.operationLabel.Name = "operationLabel";
            this.operationLabel.Size = new System.Drawing.Size(56, 13);
            this.operationLabel.TabIndex = 2;
            this.operationLabel.Text = "Operation:";
            // 
            // postConditionTextBox
            // 
            this.postConditionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.postConditionTextBox.Location = new System.Drawing.Point(132, 55);
            this.postConditionTextBox.Name = "postConditionTextBox";
            this.postConditionTextBox.Size = new System.Drawing.Size(285, 20);
            this.postConditionTextBox.TabIndex = 5;
            this.postConditionTextBox.TextChanged += new System.EventHandler(this.postConditionTextBox_TextChanged);
            // 
            // postconditionLabel
            // 
            this.postconditionLabel.AutoSize = true;
            this.postconditionLabel.Location = new System.Drawing.Point(3, 58);
            this.postconditionLabel.Name = "postconditionLabel";
            this.postconditionLabel.Size = new System.Drawing.Size(77, 13);
            this.postconditionLabel.TabIndex = 4;
            this.postconditionLabel.Text = "Post-condition:";
            // 
            // operationComboBox
            // 
            this.operationComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.operationComboBox.FormattingEnabled = true;
            this.operationComboBox.Location = new System.Drawing.Point(132, 29);
            this.operationComboBox.Name = "operationComboBox";
            this.operationComboBox.Size = new System.Drawing.Size(285, 21);
            this.operationComboBox.TabIndex = 3;
            this.operationComboBox.SelectedIndexChanged += new System.EventHandler(this.operationComboBox_SelectedIndexChanged);
            this.operationComboBox.TextChanged += new System.EventHandler(this.operationComboBox_TextChanged);
            // 
            // ProtocolTransitionDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.operationComboBox);
            this.Controls.Add(this.postConditionTextBox);
            this.Controls.Add(this.postconditionLabel);
            this.Controls.Add(this.operationLabel);
            this.Controls.Add(this.preConditionTextBox);
            this.Controls.Add(this.preconditionLabel);
            this.Name = "ProtocolTransitionDefinitionControl";
            this.Size = new System.Drawing.Size(420, 96);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox preConditionTextBox;
        private System.Windows.Forms.Label preconditionLabel;
        private System.Windows.Forms.Label operationLabel;
        private System.Windows.Forms.TextBox postConditionTextBox;
        private System.Windows.Forms.Label postconditionLabel;
        private System.Windows.Forms.ComboBox operationComboBox;
    }
}
