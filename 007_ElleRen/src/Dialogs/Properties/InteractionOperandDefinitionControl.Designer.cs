namespace ElleRen.Dialogs.Properties
{
	using System.Windows.Forms;
	using System.ComponentModel;
    using System.Drawing;
	
	partial class InteractionOperandDefinitionControl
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
            this.guardConditionTextBox = new System.Windows.Forms.TextBox();
            this.conditionLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // guardConditionTextBox
            // 
            this.guardConditionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.guardConditionTextBox.Location = new System.Drawing.Point(132, 3);
            this.guardConditionTextBox.Name = "guardConditionTextBox";
            this.guardConditionTextBox.Size = new System.Drawing.Size(285, 20);
            this.guardConditionTextBox.TabIndex = 15;
            this.guardConditionTextBox.TextChanged += new System.EventHandler(this.guardConditionTextBox_TextChanged);
            // 
            // conditionLabel
            // 
            this.conditionLabel.AutoSize = true;
            this.conditionLabel.Location = new System.Drawing.Point(3, 6);
            this.conditionLabel.Name = "conditionLabel";
            this.conditionLabel.Size = new System.Drawing.Size(86, 13);
            this.conditionLabel.TabIndex = 14;
            this.conditionLabel.Text = "Guard Condition:";
            // 
            // InteractionOperandDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.guardConditionTextBox);
            this.Controls.Add(this.conditionLabel);
            this.Name = "InteractionOperandDefinitionControl";
            this.Size = new System.Drawing.Size(420, 96);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        private System.Windows.Forms.TextBox guardConditionTextBox;
        private System.Windows.Forms.Label conditionLabel;
    }
}
