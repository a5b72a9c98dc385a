namespace ElleRen.Dialogs.Properties.ErdChen
{
	public partial class ErdChenParticipationControl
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
			optionalRadioButton = new System.Windows.Forms.RadioButton();
			groupBox = new System.Windows.Forms.GroupBox();
			multiplicityComboBox = new System.Windows.Forms.ComboBox();
			multiplicityLabel = new System.Windows.Forms.Label();
			typeGroupBox.SuspendLayout();
			groupBox.SuspendLayout();
			this.SuspendLayout();
			//'typeGroupBox
			typeGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			typeGroupBox.Controls.Add(standardRadioButton);
			typeGroupBox.Controls.Add(optionalRadioButton);
			typeGroupBox.Location = new System.Drawing.Point(3, 3);
			typeGroupBox.Name = "typeGroupBox";
			typeGroupBox.Size = new System.Drawing.Size(313, 72);
			typeGroupBox.TabIndex = 3;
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
			//'optionalRadioButton
			optionalRadioButton.AutoSize = true;
			optionalRadioButton.Location = new System.Drawing.Point(6, 42);
			optionalRadioButton.Name = "optionalRadioButton";
			optionalRadioButton.Size = new System.Drawing.Size(78, 17);
			optionalRadioButton.TabIndex = 0;
			optionalRadioButton.TabStop = true;
			optionalRadioButton.Text = "##Optional";
			optionalRadioButton.UseVisualStyleBackColor = true;
			//'groupBox
			groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			groupBox.Controls.Add(multiplicityComboBox);
			groupBox.Controls.Add(multiplicityLabel);
			groupBox.Location = new System.Drawing.Point(3, 81);
			groupBox.Name = "groupBox";
			groupBox.Size = new System.Drawing.Size(313, 53);
			groupBox.TabIndex = 4;
			groupBox.TabStop = false;
			//'multiplicityLabel
			multiplicityLabel.AutoSize = true;
			multiplicityLabel.Location = new System.Drawing.Point(6, 22);
			multiplicityLabel.Name = "multiplicityLabel";
			multiplicityLabel.Size = new System.Drawing.Size(69, 13);
			multiplicityLabel.TabIndex = 0;
			multiplicityLabel.Text = "##Multiplicity";
			//'multiplicityComboBox
			multiplicityComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			multiplicityComboBox.FormattingEnabled = true;
			multiplicityComboBox.Location = new System.Drawing.Point(127, 19);
			multiplicityComboBox.Name = "multiplicityComboBox";
			multiplicityComboBox.Size = new System.Drawing.Size(180, 21);
			multiplicityComboBox.TabIndex = 2;
			//'ErdChenParticipationControl
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(groupBox);
			this.Controls.Add(typeGroupBox);
			this.Name = "ErdChenParticipationControl";
			this.Size = new System.Drawing.Size(319, 151);
			typeGroupBox.ResumeLayout(false);
			typeGroupBox.PerformLayout();
			groupBox.ResumeLayout(false);
			groupBox.PerformLayout();
			this.ResumeLayout(false);
		}
		#region generated designer code
		private System.Windows.Forms.GroupBox typeGroupBox;
		private System.Windows.Forms.RadioButton standardRadioButton;
		private System.Windows.Forms.RadioButton optionalRadioButton;
		private System.Windows.Forms.GroupBox groupBox;
		private System.Windows.Forms.Label multiplicityLabel;
		private System.Windows.Forms.ComboBox multiplicityComboBox;
		#endregion generated designer code
	}
}
