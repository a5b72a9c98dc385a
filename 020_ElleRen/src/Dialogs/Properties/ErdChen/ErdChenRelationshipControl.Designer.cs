namespace ElleRen.Dialogs.Properties.ErdChen
{
	public partial class ErdChenRelationshipControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			typeGroupBox = new System.Windows.Forms.GroupBox();
			standardRadioButton = new System.Windows.Forms.RadioButton();
			weakRadioButton = new System.Windows.Forms.RadioButton();
			associativeEntityRadioButton = new System.Windows.Forms.RadioButton();
			typeGroupBox.SuspendLayout();
			this.SuspendLayout();
			//'typeGroupBox
			typeGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			typeGroupBox.Controls.Add(standardRadioButton);
			typeGroupBox.Controls.Add(associativeEntityRadioButton);
			typeGroupBox.Controls.Add(weakRadioButton);
			typeGroupBox.Location = new System.Drawing.Point(3, 3);
			typeGroupBox.Name = "typeGroupBox";
			typeGroupBox.Size = new System.Drawing.Size(312, 94);
			typeGroupBox.TabIndex = 4;
			typeGroupBox.TabStop = false;
			typeGroupBox.Text = "##Type";
			//'standardRadioButton
			standardRadioButton.AutoSize = true;
			standardRadioButton.Location = new System.Drawing.Point(6, 19);
			standardRadioButton.Name = "standardRadioButton";
			standardRadioButton.Size = new System.Drawing.Size(82, 17);
			standardRadioButton.TabIndex = 0;
			standardRadioButton.TabStop = true;
			standardRadioButton.Text = "##Standard";
			standardRadioButton.UseVisualStyleBackColor = true;
			//'weakRadioButton
			weakRadioButton.AutoSize = true;
			weakRadioButton.Location = new System.Drawing.Point(6, 42);
			weakRadioButton.Name = "weakRadioButton";
			weakRadioButton.Size = new System.Drawing.Size(68, 17);
			weakRadioButton.TabIndex = 0;
			weakRadioButton.TabStop = true;
			weakRadioButton.Text = "##Weak";
			weakRadioButton.UseVisualStyleBackColor = true;
			//'associativeEntityRadioButton
			associativeEntityRadioButton.AutoSize = true;
			associativeEntityRadioButton.Location = new System.Drawing.Point(6, 65);
			associativeEntityRadioButton.Name = "associativeEntityRadioButton";
			associativeEntityRadioButton.Size = new System.Drawing.Size(119, 17);
			associativeEntityRadioButton.TabIndex = 0;
			associativeEntityRadioButton.TabStop = true;
			associativeEntityRadioButton.Text = "##AssociativeEntity";
			associativeEntityRadioButton.UseVisualStyleBackColor = true;
			//'ErdChenRelationshipControl
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(typeGroupBox);
			this.Name = "ErdChenRelationshipControl";
			this.Size = new System.Drawing.Size(318, 116);
			typeGroupBox.ResumeLayout(false);
			typeGroupBox.PerformLayout();
			this.ResumeLayout(false);
		}
		#region generated designer code
		private System.Windows.Forms.GroupBox typeGroupBox;
		private System.Windows.Forms.RadioButton standardRadioButton;
		private System.Windows.Forms.RadioButton weakRadioButton;
		private System.Windows.Forms.RadioButton associativeEntityRadioButton;
		#endregion generated designer code
	}
}
