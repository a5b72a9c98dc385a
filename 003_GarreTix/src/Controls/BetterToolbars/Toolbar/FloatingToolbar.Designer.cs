namespace GarreTix.Controls.BetterToolbars.Toolbar
{
    partial class FloatingToolbar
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolbar = new GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar();
            this.SuspendLayout();
            // 
            // toolbar
            // 
            this.toolbar.AutoHeight = false;
            this.toolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolbar.GripSize = 10;
            this.toolbar.LayoutProcessor = null;
            this.toolbar.Location = new System.Drawing.Point(0, 0);
            this.toolbar.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.toolbar.Name = "toolbar";
            this.toolbar.ShowGrip = false;
            this.toolbar.Size = new System.Drawing.Size(442, 82);
            this.toolbar.Style = null;
            this.toolbar.TabIndex = 0;
            this.toolbar.ToolbarDefinition = null;
            this.toolbar.Wrap = false;
            this.toolbar.SizeChanged += new System.EventHandler(this.toolbar_SizeChanged);
            this.toolbar.Resize += new System.EventHandler(this.toolbar_Resize);
            // 
            // FloatingToolbar
            // 
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(442, 82);
            this.ControlBox = false;
            this.Controls.Add(this.toolbar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FloatingToolbar";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FloatingToolbar";
            this.ResumeLayout(false);
        }
        #endregion

        private BetterToolbar toolbar;
    }
}
