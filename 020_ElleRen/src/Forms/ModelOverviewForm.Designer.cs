namespace ElleRen.Forms
{
    partial class ModelOverviewForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModelOverviewForm));
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteDiagramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.diagramThumbnailsPanel = new DiagramThumbnailsPanel();
            this.SuspendLayout();
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(6, 6);
            // 
            // deleteDiagramToolStripMenuItem
            // 
            this.deleteDiagramToolStripMenuItem.Name = "deleteDiagramToolStripMenuItem";
            this.deleteDiagramToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // diagramThumbnailsPanel
            // 
            this.diagramThumbnailsPanel.AllowDrop = true;
            this.diagramThumbnailsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diagramThumbnailsPanel.Location = new System.Drawing.Point(0, 0);
            this.diagramThumbnailsPanel.Name = "diagramThumbnailsPanel";
            this.diagramThumbnailsPanel.Size = new System.Drawing.Size(520, 388);
            this.diagramThumbnailsPanel.TabIndex = 1;
            this.diagramThumbnailsPanel.ThumbSize = new System.Drawing.Size(200, 150);
            // 
            // ModelOverviewForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(520, 388);
            this.Controls.Add(this.diagramThumbnailsPanel);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ModelOverviewForm";
            this.Text = "Model Overview";
            this.Activated += new System.EventHandler(this.ModelOverviewForm_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EditorForm_FormClosed);
            this.Load += new System.EventHandler(this.ModelOverviewForm_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem deleteDiagramToolStripMenuItem;
        private DiagramThumbnailsPanel diagramThumbnailsPanel;
    }
}
