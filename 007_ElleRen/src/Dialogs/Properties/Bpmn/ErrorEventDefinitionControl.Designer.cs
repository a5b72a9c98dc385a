using ElleRen.Controls.ReferencePicker;

namespace ElleRen.Dialogs.Properties.Bpmn
{
    public partial class ErrorEventDefinitionControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.errorReferenceBox = new ElleRen.Controls.ReferencePicker.ElementReferenceBox();
            this.SuspendLayout();
            // 
            // errorReferenceBox
            // 
            this.errorReferenceBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.errorReferenceBox.Label = "##Error";
            this.errorReferenceBox.Location = new System.Drawing.Point(3, 3);
            this.errorReferenceBox.Name = "errorReferenceBox";
            this.errorReferenceBox.ReferenceBoxOffset = 115;
            this.errorReferenceBox.SelectedReference = null;
            this.errorReferenceBox.Size = new System.Drawing.Size(353, 23);
            this.errorReferenceBox.TabIndex = 2;
            // 
            // ErrorEventDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.errorReferenceBox);
            this.Name = "ErrorEventDefinitionControl";
            this.Size = new System.Drawing.Size(359, 53);
            this.ResumeLayout(false);
        }
        private ElementReferenceBox errorReferenceBox;
    }
}
