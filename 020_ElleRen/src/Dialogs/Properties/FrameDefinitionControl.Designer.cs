namespace ElleRen.Dialogs.Properties
{
    partial class FrameDefinitionControl
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.frameControl = new ElleRen.Dialogs.Properties.Uml.UmlFrameControl();
            this.SuspendLayout();
            // 
            // frameControl
            // 
            this.frameControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameControl.Location = new System.Drawing.Point(0, 0);
            this.frameControl.Name = "frameControl";
            this.frameControl.Size = new System.Drawing.Size(424, 363);
            this.frameControl.TabIndex = 0;
            // 
            // FrameDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.frameControl);
            this.Name = "FrameDefinitionControl";
            this.Size = new System.Drawing.Size(424, 363);
            this.ResumeLayout(false);

        }

        private ElleRen.Dialogs.Properties.Uml.UmlFrameControl frameControl;
    }
}
