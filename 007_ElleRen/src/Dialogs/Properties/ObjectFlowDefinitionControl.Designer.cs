namespace ElleRen.Dialogs.Properties
{
	using System.Windows.Forms;
	using System.ComponentModel;
    using System.Drawing;
	
	partial class ObjectFlowDefinitionControl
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

		private void InitializeComponent()
		{
            this.guardTextBox = new System.Windows.Forms.TextBox();
            this.operationLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // guardTextBox
            // 
            this.guardTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.guardTextBox.Location = new System.Drawing.Point(3, 16);
            this.guardTextBox.Name = "guardTextBox";
            this.guardTextBox.Size = new System.Drawing.Size(414, 20);
            this.guardTextBox.TabIndex = 17;
            this.guardTextBox.TextChanged += new System.EventHandler(this.guardTextBox_TextChanged);
            // 
            // operationLabel
            // 
            this.operationLabel.AutoSize = true;
            this.operationLabel.Location = new System.Drawing.Point(3, 0);
            this.operationLabel.Name = "operationLabel";
            this.operationLabel.Size = new System.Drawing.Size(97, 13);
            this.operationLabel.TabIndex = 16;
            this.operationLabel.Text = "##GuardConstraint";
            // 
            // ObjectFlowDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.guardTextBox);
            this.Controls.Add(this.operationLabel);
            this.Name = "ObjectFlowDefinitionControl";
            this.Size = new System.Drawing.Size(420, 221);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        private System.Windows.Forms.TextBox guardTextBox;
        private System.Windows.Forms.Label operationLabel;
    }
}
