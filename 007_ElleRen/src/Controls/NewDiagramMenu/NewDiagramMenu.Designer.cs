namespace ElleRen.Controls.NewDiagramMenu
{
    partial class NewDiagramMenu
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

            this.diagramChoiceControl = new ElleRen.Controls.NewDiagramMenu.DiagramChoiceControl();
            this.modelChoiceControl = new ElleRen.Controls.NewDiagramMenu.ModelChoiceControl();

            this.SuspendLayout();
            // 
            // diagramChoiceControl
            // 
            this.diagramChoiceControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.diagramChoiceControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diagramChoiceControl.ForeColor = System.Drawing.Color.Black;
            this.diagramChoiceControl.IconSize = new System.Drawing.Size(32, 32);
            this.diagramChoiceControl.Location = new System.Drawing.Point(0, 0);
            this.diagramChoiceControl.Name = "diagramChoiceControl";
            this.diagramChoiceControl.ScrollBarY = 0;
            this.diagramChoiceControl.Size = new System.Drawing.Size(445, 415);
            this.diagramChoiceControl.TabIndex = 0;

            // 
            // modelChoiceControl
            // 
            this.modelChoiceControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.modelChoiceControl.Location = new System.Drawing.Point(0, 415);
            this.modelChoiceControl.Name = "modelChoiceControl";
            this.modelChoiceControl.Size = new System.Drawing.Size(445, 30);
            this.modelChoiceControl.TabIndex = 1;

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

            this.Controls.Add(this.diagramChoiceControl);
            this.Controls.Add(this.modelChoiceControl);
            this.DoubleBuffered = true;
            this.Name = "NewDiagramMenu";
            this.Size = new System.Drawing.Size(445, 445);

            this.ResumeLayout(false);
        }

        #endregion

        private DiagramChoiceControl diagramChoiceControl;
        private ModelChoiceControl modelChoiceControl;
    }
}
