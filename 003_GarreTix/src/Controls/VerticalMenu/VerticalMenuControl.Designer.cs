namespace GarreTix.Controls.VerticalMenu
{
    partial class VerticalMenuControl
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
            components = new System.ComponentModel.Container();
            animationTimer = new System.Windows.Forms.Timer(components);
            SuspendLayout();
            // 
            // animationTimer
            // 
            animationTimer.Interval = 40;
            // 
            // VerticalMenuControl
            // 
            AutoScaleMode = AutoScaleMode.None;
            DoubleBuffered = true;
            Name = "VerticalMenuControl";
            Size = new Size(150, 422);
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Timer animationTimer;
    }
}
