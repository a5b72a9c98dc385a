namespace ElleRen.Forms
{
    partial class DiagramsForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagramsForm));
            this.diagramThumbnailsPanel = new OverviewThumbnailsPanel();
            this.SuspendLayout();
            // 
            // diagramThumbnailsPanel
            // 
            this.diagramThumbnailsPanel.OverviewElements = null;
            this.diagramThumbnailsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diagramThumbnailsPanel.Location = new System.Drawing.Point(0, 0);
            this.diagramThumbnailsPanel.MainForm = null;
            this.diagramThumbnailsPanel.Name = "diagramThumbnailsPanel";
            this.diagramThumbnailsPanel.Size = new System.Drawing.Size(492, 454);
            this.diagramThumbnailsPanel.TabIndex = 0;
            // 
            // DiagramsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(492, 454);
            this.Controls.Add(this.diagramThumbnailsPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DiagramsForm";
            this.Text = "DiagramsForm";
            this.Load += new System.EventHandler(this.DiagramsForm_Load);
            this.Activated += new System.EventHandler(this.DiagramsForm_Activated);
            this.ResumeLayout(false);
        }

        #endregion

        private OverviewThumbnailsPanel diagramThumbnailsPanel;
    }
}
