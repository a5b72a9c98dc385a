namespace ElleRen.Dialogs.Settings.UserActions
{
    public partial class MenuEditorControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var imageList = new GarreTix.Common.Lists.EnhancedImageList();
            this.SuspendLayout();
            // 
            // currentActionsTree
            // 
            this.currentActionsTree.ImageList = imageList;
            // 
            // MenuEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "MenuEditorControl";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
