namespace ElleRen.Dialogs.Settings.UserActions
{
	partial class MenuEditorControl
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
			this.addTopMenuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addSubMenuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.addSeparatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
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
            this.addTopMenuToolStripMenuItem,
            this.addSubMenuToolStripMenuItem,
            this.toolStripMenuItem1,
            this.addSeparatorToolStripMenuItem});
			this.addSpecialContextMenuStrip.Name = "addSpecialContextMenuStrip";
			this.addSpecialContextMenuStrip.Size = new System.Drawing.Size(163, 76);
			// 
			// addTopMenuToolStripMenuItem
			// 
			this.addTopMenuToolStripMenuItem.Name = "addTopMenuToolStripMenuItem";
			this.addTopMenuToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
			this.addTopMenuToolStripMenuItem.Text = "##AddTopMenu";
			this.addTopMenuToolStripMenuItem.Click += new System.EventHandler(this.addTopMenuToolStripMenuItem_Click);
			// 
			// addSubMenuToolStripMenuItem
			// 
			this.addSubMenuToolStripMenuItem.Name = "addSubMenuToolStripMenuItem";
			this.addSubMenuToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
			this.addSubMenuToolStripMenuItem.Text = "##AddSubMenu";
			this.addSubMenuToolStripMenuItem.Click += new System.EventHandler(this.addSubMenuToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(159, 6);
			// 
			// addSeparatorToolStripMenuItem
			// 
			this.addSeparatorToolStripMenuItem.Name = "addSeparatorToolStripMenuItem";
			this.addSeparatorToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
			this.addSeparatorToolStripMenuItem.Text = "##AddSeparator";
			this.addSeparatorToolStripMenuItem.Click += new System.EventHandler(this.addSeparatorToolStripMenuItem_Click);
			// 
			// MenuEditorControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Name = "MenuEditorControl";
			this.addSpecialContextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.ContextMenuStrip addSpecialContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem addSeparatorToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addTopMenuToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addSubMenuToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
	}
}
