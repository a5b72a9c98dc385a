namespace ElleRen.Dialogs.Settings.UserActions
{
    partial class RibbonEditorControl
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
            GarreTix.Common.Lists.EnhancedImageList enhancedImageList = new GarreTix.Common.Lists.EnhancedImageList();
            this.SuspendLayout();
            // 
            // currentActionsTree
            // 
            this.currentActionsTree.ImageList = enhancedImageList;
            // 
            // RibbonEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "RibbonEditorControl";
            this.ResumeLayout(false);
        }
    }
}
