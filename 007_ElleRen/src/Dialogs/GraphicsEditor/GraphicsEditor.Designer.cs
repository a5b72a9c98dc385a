namespace ElleRen.Dialogs.GraphicsEditor
{
    partial class GraphicsEditor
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.horizontalScroll = new GarreTix.Controls.ThemedControls.ThemedHScrollBar();
            this.rightPanel = new System.Windows.Forms.Panel();
            this.verticalScroll = new GarreTix.Controls.ThemedControls.ThemedVScrollBar();
            this.textBox = new System.Windows.Forms.TextBox();
            this.bottomPanel.SuspendLayout();
            this.rightPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.horizontalScroll);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 454);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(510, 17);
            this.bottomPanel.TabIndex = 5;
            // 
            // horizontalScroll
            // 
            this.horizontalScroll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.horizontalScroll.LargeChange = 1;
            this.horizontalScroll.Location = new System.Drawing.Point(0, 0);
            this.horizontalScroll.Maximum = 0;
            this.horizontalScroll.Name = "horizontalScroll";
            this.horizontalScroll.Size = new System.Drawing.Size(493, 17);
            this.horizontalScroll.TabIndex = 0;
            this.horizontalScroll.Visible = false;
            this.horizontalScroll.ValueChanged += new System.EventHandler(this.horizontalScroll_ValueChanged);
            this.horizontalScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.horizontalScroll_Scroll);
            // 
            // rightPanel
            // 
            this.rightPanel.Controls.Add(this.verticalScroll);
            this.rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightPanel.Location = new System.Drawing.Point(493, 0);
            this.rightPanel.Name = "rightPanel";
            this.rightPanel.Size = new System.Drawing.Size(17, 454);
            this.rightPanel.TabIndex = 6;
            // 
            // verticalScroll
            // 
            this.verticalScroll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.verticalScroll.Cursor = System.Windows.Forms.Cursors.Default;
            this.verticalScroll.LargeChange = 1;
            this.verticalScroll.Location = new System.Drawing.Point(0, 0);
            this.verticalScroll.Maximum = 0;
            this.verticalScroll.Name = "verticalScroll";
            this.verticalScroll.Size = new System.Drawing.Size(17, 454);
            this.verticalScroll.TabIndex = 1;
            this.verticalScroll.Visible = false;
            this.verticalScroll.ValueChanged += new System.EventHandler(this.verticalScroll_ValueChanged);
            this.verticalScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.verticalScroll_Scroll);
            // 
            // textBox
            // 
            this.textBox.Location = new System.Drawing.Point(198, 183);
            this.textBox.Multiline = true;
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(100, 20);
            this.textBox.TabIndex = 7;
            this.textBox.Visible = false;
            this.textBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            // 
            // GraphicsEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.rightPanel);
            this.Controls.Add(this.bottomPanel);
            this.DoubleBuffered = true;
            this.Name = "GraphicsEditor";
            this.Size = new System.Drawing.Size(510, 471);
            this.DoubleClick += new System.EventHandler(this.ShapeEditor_DoubleClick);
            this.bottomPanel.ResumeLayout(false);
            this.rightPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel bottomPanel;
        private GarreTix.Controls.ThemedControls.ThemedHScrollBar horizontalScroll;
        private System.Windows.Forms.Panel rightPanel;
        private GarreTix.Controls.ThemedControls.ThemedVScrollBar verticalScroll;
        private System.Windows.Forms.TextBox textBox;
    }
}
