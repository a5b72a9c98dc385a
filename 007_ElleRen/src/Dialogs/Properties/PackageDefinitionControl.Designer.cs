namespace ElleRen.Dialogs.Properties
{
    using GarreTix.Localization;
	using System.ComponentModel;
	
	partial class PackageDefinitionControl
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
            this.uriTextBox = new System.Windows.Forms.TextBox();
            this.uriLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // uriTextBox
            // 
            this.uriTextBox.AcceptsReturn = true;
            this.uriTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.uriTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.uriTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.uriTextBox.Location = new System.Drawing.Point(73, 5);
            this.uriTextBox.Name = "uriTextBox";
            this.uriTextBox.Size = new System.Drawing.Size(316, 20);
            this.uriTextBox.TabIndex = 1;
            this.uriTextBox.TextChanged += new System.EventHandler(this.uriTextBox_TextChanged);
            // 
            // uriLabel
            // 
            this.uriLabel.AutoSize = true;
            this.uriLabel.Location = new System.Drawing.Point(3, 8);
            this.uriLabel.Name = "uriLabel";
            this.uriLabel.Size = new System.Drawing.Size(34, 13);
            this.uriLabel.TabIndex = 0;
            this.uriLabel.Text = "##Uri";
            // 
            // PackageDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.uriTextBox);
            this.Controls.Add(this.uriLabel);
            this.Name = "PackageDefinitionControl";
            this.Size = new System.Drawing.Size(392, 53);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        private System.Windows.Forms.TextBox uriTextBox;
        private System.Windows.Forms.Label uriLabel;

	}
}
