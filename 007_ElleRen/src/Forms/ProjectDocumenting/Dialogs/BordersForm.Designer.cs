namespace ElleRen.Forms.ProjectDocumenting.Dialogs
{
	partial class BordersForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BordersForm));
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.bordersAndBackgroundControl = new ElleRen.Forms.ProjectDocumenting.Controls.BordersAndBackgroundControl();
			this.SuspendLayout();
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(259, 314);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 4;
			this.okButton.Text = "%%Buttons.Ok";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(340, 314);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 5;
			this.cancelButton.Text = "%%Buttons.Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// bordersAndBackgroundControl
			// 
			this.bordersAndBackgroundControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.bordersAndBackgroundControl.BackgroundColor = System.Drawing.Color.Black;
			this.bordersAndBackgroundControl.BorderColor = System.Drawing.Color.Black;
			this.bordersAndBackgroundControl.Borders = ((GarreTix.Common.TextRendering.BordersDefinition)(resources.GetObject("bordersAndBackgroundControl.Borders")));
			this.bordersAndBackgroundControl.BorderWidth = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.bordersAndBackgroundControl.Location = new System.Drawing.Point(12, 12);
			this.bordersAndBackgroundControl.Name = "bordersAndBackgroundControl";
			this.bordersAndBackgroundControl.Size = new System.Drawing.Size(403, 269);
			this.bordersAndBackgroundControl.TabIndex = 6;
			this.bordersAndBackgroundControl.WasChanged = false;
			// 
			// BordersForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(427, 349);
			this.Controls.Add(this.bordersAndBackgroundControl);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Location = new System.Drawing.Point(0, 0);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BordersForm";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "BordersForm";
			this.ResumeLayout(false);

		}
		#endregion

		private GarreTix.Common.TextRendering.FormattedText formattedText;
		private int selectionFrom;
		private int selectionLength;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private Controls.BordersAndBackgroundControl bordersAndBackgroundControl;
	}
}
