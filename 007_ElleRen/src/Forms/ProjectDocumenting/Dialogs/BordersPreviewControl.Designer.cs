namespace ElleRen.Forms.ProjectDocumenting.Dialogs
{
	partial class BordersPreviewControl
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
			this.leftBorderButton = new System.Windows.Forms.CheckBox();
			this.previewPictureBox = new System.Windows.Forms.PictureBox();
			this.topBorderButton = new System.Windows.Forms.CheckBox();
			this.bottomBorderButton = new System.Windows.Forms.CheckBox();
			this.rightBorderButton = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// leftBorderButton
			// 
			this.leftBorderButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.leftBorderButton.Appearance = System.Windows.Forms.Appearance.Button;
			this.leftBorderButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.leftBorderButton.Location = new System.Drawing.Point(3, 76);
			this.leftBorderButton.Name = "leftBorderButton";
			this.leftBorderButton.Size = new System.Drawing.Size(28, 28);
			this.leftBorderButton.TabIndex = 0;
			this.leftBorderButton.UseVisualStyleBackColor = true;
			this.leftBorderButton.CheckedChanged += new System.EventHandler(this.LeftBorderButton_CheckedChanged);
			// 
			// previewPictureBox
			// 
			this.previewPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.previewPictureBox.BackColor = System.Drawing.Color.White;
			this.previewPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.previewPictureBox.Location = new System.Drawing.Point(37, 37);
			this.previewPictureBox.Name = "previewPictureBox";
			this.previewPictureBox.Size = new System.Drawing.Size(106, 106);
			this.previewPictureBox.TabIndex = 1;
			this.previewPictureBox.TabStop = false;
			this.previewPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.PreviewPictureBox_Paint);
			this.previewPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PreviewPictureBox_MouseDown);
			// 
			// topBorderButton
			// 
			this.topBorderButton.Appearance = System.Windows.Forms.Appearance.Button;
			this.topBorderButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.topBorderButton.Location = new System.Drawing.Point(76, 3);
			this.topBorderButton.Name = "topBorderButton";
			this.topBorderButton.Size = new System.Drawing.Size(28, 28);
			this.topBorderButton.TabIndex = 2;
			this.topBorderButton.UseVisualStyleBackColor = true;
			this.topBorderButton.CheckedChanged += new System.EventHandler(this.TopBorderButton_CheckedChanged);
			// 
			// bottomBorderButton
			// 
			this.bottomBorderButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.bottomBorderButton.Appearance = System.Windows.Forms.Appearance.Button;
			this.bottomBorderButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.bottomBorderButton.Location = new System.Drawing.Point(76, 149);
			this.bottomBorderButton.Name = "bottomBorderButton";
			this.bottomBorderButton.Size = new System.Drawing.Size(28, 28);
			this.bottomBorderButton.TabIndex = 3;
			this.bottomBorderButton.UseVisualStyleBackColor = true;
			this.bottomBorderButton.CheckedChanged += new System.EventHandler(this.BottomBorderButton_CheckedChanged);
			// 
			// rightBorderButton
			// 
			this.rightBorderButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.rightBorderButton.Appearance = System.Windows.Forms.Appearance.Button;
			this.rightBorderButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.rightBorderButton.Location = new System.Drawing.Point(149, 76);
			this.rightBorderButton.Name = "rightBorderButton";
			this.rightBorderButton.Size = new System.Drawing.Size(28, 28);
			this.rightBorderButton.TabIndex = 4;
			this.rightBorderButton.UseVisualStyleBackColor = true;
			this.rightBorderButton.CheckedChanged += new System.EventHandler(this.RightBorderButton_CheckedChanged);
			// 
			// BordersPreviewControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.rightBorderButton);
			this.Controls.Add(this.bottomBorderButton);
			this.Controls.Add(this.topBorderButton);
			this.Controls.Add(this.previewPictureBox);
			this.Controls.Add(this.leftBorderButton);
			this.DoubleBuffered = true;
			this.Name = "BordersPreviewControl";
			this.Size = new System.Drawing.Size(180, 180);
			this.Resize += new System.EventHandler(this.BordersPreviewControl_Resize);
			((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.CheckBox leftBorderButton;
		private System.Windows.Forms.PictureBox previewPictureBox;
		private System.Windows.Forms.CheckBox topBorderButton;
		private System.Windows.Forms.CheckBox bottomBorderButton;
		private System.Windows.Forms.CheckBox rightBorderButton;
	}
}
