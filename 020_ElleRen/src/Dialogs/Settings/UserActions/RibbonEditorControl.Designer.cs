namespace ElleRen.Dialogs.Settings.UserActions
{
    public partial class RibbonEditorControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ContextMenuStrip addSpecialContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addTabToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem addSeparatorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addWrapToolStripMenuItem;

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
            GarreTix.Common.Lists.EnhancedImageList imageList1 = new GarreTix.Common.Lists.EnhancedImageList();
            this.addSpecialContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addTabToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.addSeparatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addWrapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addSpecialContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // currentActionsTree
            // 
            this.currentActionsTree.ImageList = imageList1;
            // 
            // addSpecialContextMenuStrip
            // 
            this.addSpecialContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addTabToolStripMenuItem,
            this.addGroupToolStripMenuItem,
            this.toolStripMenuItem1,
            this.addSeparatorToolStripMenuItem,
            this.addWrapToolStripMenuItem});
            this.addSpecialContextMenuStrip.Name = "addSpecialContextMenuStrip";
            this.addSpecialContextMenuStrip.Size = new System.Drawing.Size(161, 120);
            // 
            // addTabToolStripMenuItem
            // 
            this.addTabToolStripMenuItem.Name = "addTabToolStripMenuItem";
            this.addTabToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.addTabToolStripMenuItem.Text = "##AddTab";
            this.addTabToolStripMenuItem.Click += new System.EventHandler(this.addTabToolStripMenuItem_Click);
            // 
            // addGroupToolStripMenuItem
            // 
            this.addGroupToolStripMenuItem.Name = "addGroupToolStripMenuItem";
            this.addGroupToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.addGroupToolStripMenuItem.Text = "##AddGroup";
            this.addGroupToolStripMenuItem.Click += new System.EventHandler(this.addGroupToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(157, 6);
            // 
            // addSeparatorToolStripMenuItem
            // 
            this.addSeparatorToolStripMenuItem.Name = "addSeparatorToolStripMenuItem";
            this.addSeparatorToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.addSeparatorToolStripMenuItem.Text = "##AddSeparator";
            this.addSeparatorToolStripMenuItem.Click += new System.EventHandler(this.addSeparatorToolStripMenuItem_Click);
            // 
            // addWrapToolStripMenuItem
            // 
            this.addWrapToolStripMenuItem.Name = "addWrapToolStripMenuItem";
            this.addWrapToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.addWrapToolStripMenuItem.Text = "##AddWrap";
            this.addWrapToolStripMenuItem.Click += new System.EventHandler(this.addWrapToolStripMenuItem_Click);
            // 
            // RibbonEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "RibbonEditorControl";
            this.addSpecialContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
