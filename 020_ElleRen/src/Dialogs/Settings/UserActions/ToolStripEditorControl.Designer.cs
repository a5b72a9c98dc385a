namespace ElleRen.Dialogs.Settings.UserActions
{
	partial class ToolStripEditorControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			GarreTix.Common.Lists.EnhancedImageList enhancedImageList1 = new GarreTix.Common.Lists.EnhancedImageList();
			this.addSpecialContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.addSeparatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addDropDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addSpecialContextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// currentActionsTree
			// 
			this.currentActionsTree.ImageList = enhancedImageList1;
			// 
			// addSpecialContextMenuStrip
			// 
			this.addSpecialContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addDropDownToolStripMenuItem,
            this.toolStripMenuItem1,
            this.addSeparatorToolStripMenuItem});
			this.addSpecialContextMenuStrip.Name = "addSpecialContextMenuStrip";
			this.addSpecialContextMenuStrip.Size = new System.Drawing.Size(168, 76);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(164, 6);
			// 
			// addSeparatorToolStripMenuItem
			// 
			this.addSeparatorToolStripMenuItem.Name = "addSeparatorToolStripMenuItem";
			this.addSeparatorToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
			this.addSeparatorToolStripMenuItem.Text = "##AddSeparator";
			this.addSeparatorToolStripMenuItem.Click += new System.EventHandler(this.addSeparatorToolStripMenuItem_Click);
			// 
			// addDropDownToolStripMenuItem
			// 
			this.addDropDownToolStripMenuItem.Name = "addDropDownToolStripMenuItem";
			this.addDropDownToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
			this.addDropDownToolStripMenuItem.Text = "##AddDropDown";
			this.addDropDownToolStripMenuItem.Click += new System.EventHandler(this.addDropDownToolStripMenuItem_Click);
			// 
			// ToolStripEditorControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Name = "ToolStripEditorControl";
			this.addSpecialContextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.ContextMenuStrip addSpecialContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem addSeparatorToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem addDropDownToolStripMenuItem;
	}
}
